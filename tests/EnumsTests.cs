/*
 * Exercises the enum extension and helper methods for units, features and languages. The unit
 * tests cover conversion within one category, summing a unit-keyed dictionary into a target unit,
 * and adding time units to a date. Each of these refuses cross-category, quantity, currency or
 * negative input with ArgumentException. The feature tests show that a feature allows a single
 * unit, a whole unit category, or neither. The language tests cover codes, cultures, mapping from
 * the current UI culture, and resource display names that fall back to the member name.
 */
using System.Globalization;
using SelmeNex.Shared.Enums;
using SelmeNex.Shared.Enums.Extensions;
using SelmeNex.Shared.Enums.Helpers;

namespace SelmeNex.Shared.Tests;

public class EnumsTests
{
    [Fact]
    public void ConvertTo_ConvertsDataSizeAndTime()
    {
        Assert.Equal(2048, EUnit.Gigabyte.ConvertTo(2, EUnit.Megabyte));
        // The UL suffix keeps the 1024^4 product in ulong, since as int literals it would
        // overflow. That value of bytes comes out as exactly one terabyte.
        Assert.Equal(1, EUnit.Byte.ConvertTo(1024UL * 1024 * 1024 * 1024, EUnit.Terabyte));
        Assert.Equal(90, EUnit.Hour.ConvertTo(1.5, EUnit.Minute));
        // A month converts to a fractional day count here, while AddTo below moves by a calendar
        // month.
        Assert.Equal(30.4375, EUnit.Month.ConvertTo(1, EUnit.Day));
    }

    [Fact]
    public void ConvertTo_RefusesQuantityCurrencyMismatchAndNegative()
    {
        // Piece to Piece throws even though source and target match, so quantity units are never
        // convertible.
        Assert.Throws<ArgumentException>(() => EUnit.Piece.ConvertTo(1, EUnit.Piece));
        // Currencies are never converted into each other.
        Assert.Throws<ArgumentException>(() => EUnit.EUR.ConvertTo(1, EUnit.HUF));
        Assert.Throws<ArgumentException>(() => EUnit.Hour.ConvertTo(1, EUnit.Byte));
        // A negative amount is refused even within a valid time-to-time conversion.
        Assert.Throws<ArgumentException>(() => EUnit.Hour.ConvertTo(-1, EUnit.Minute));
    }

    [Fact]
    public void Sum_ConvertsToTarget_QuantitiesOnlyOfTheTargetUnit()
    {
        // One hour becomes 60 minutes, and adding the 30 minutes gives 90.
        Assert.Equal(90, new Dictionary<EUnit, double> { [EUnit.Hour] = 1, [EUnit.Minute] = 30 }.Sum(EUnit.Minute));
        // A currency sum is accepted when every key is the target currency itself.
        Assert.Equal(5, new Dictionary<EUnit, double> { [EUnit.USD] = 5 }.Sum(EUnit.USD));
        // Two different quantity units cannot be combined, even when one of them is the target.
        Assert.Throws<ArgumentException>(() => new Dictionary<EUnit, double> { [EUnit.Piece] = 1, [EUnit.Token] = 2 }.Sum(EUnit.Piece));
        Assert.Throws<ArgumentException>(() => new Dictionary<EUnit, double> { [EUnit.Byte] = 1 }.Sum(EUnit.Second));
    }

    [Fact]
    public void AddTo_AddsTime_RefusesOtherUnits()
    {
        var start = new DateTime(2026, 1, 31);

        // Two weeks from 31 January lands on 14 February.
        Assert.Equal(new DateTime(2026, 2, 14), EUnit.Week.AddTo(start, 2));
        // Adding one calendar month to 31 January clamps to 28 February rather than spilling into
        // March.
        Assert.Equal(new DateTime(2026, 2, 28), EUnit.Month.AddTo(start, 1));
        Assert.Throws<ArgumentException>(() => EUnit.Byte.AddTo(start, 1));
        // A negative count throws even for a time unit.
        Assert.Throws<ArgumentException>(() => EUnit.Day.AddTo(start, -1));
    }

    [Fact]
    public void AllowedUnit_UnitCategoryOrBare()
    {
        // SpeechToText allows exactly one unit and no category, Storage is the reverse, and
        // ArtificialIntelligenceBase allows neither.
        Assert.Equal((EUnit?)EUnit.Second, EFeature.SpeechToText.GetAllowedUnit());
        Assert.Null(EFeature.SpeechToText.GetAllowedUnitCategory());
        Assert.Null(EFeature.Storage.GetAllowedUnit());
        Assert.Equal(EUnitCategory.DataSize, EFeature.Storage.GetAllowedUnitCategory());
        Assert.Null(EFeature.ArtificialIntelligenceBase.GetAllowedUnit());
        Assert.Null(EFeature.ArtificialIntelligenceBase.GetAllowedUnitCategory());
        // An undefined feature value throws instead of returning null, so null means no unit only
        // for defined members.
        Assert.Throws<InvalidOperationException>(() => ((EFeature)99).GetAllowedUnit());
    }

    [Fact]
    public void GetCategoryUnits_GroupsByAttribute()
    {
        // Order() is applied because the order in which units are collected per category is not
        // part of the contract.
        Assert.Equal([EUnit.EUR, EUnit.HUF, EUnit.USD], EUnitCategory.Currency.GetCategoryUnits().Order());
        Assert.Equal([EUnit.Piece, EUnit.Token], UnitHelper.GetQuantities().Order());
        // An undefined category yields an empty sequence, unlike undefined features and languages,
        // which throw.
        Assert.Empty(((EUnitCategory)99).GetCategoryUnits());
    }

    [Fact]
    public void Language_CodeAndCulture()
    {
        Assert.Equal("en-GB", ELanguage.English.GetCode());
        Assert.Equal("ar-SA", ELanguage.Arabic.GetCultureInfo().Name);
        Assert.Throws<ArgumentOutOfRangeException>(() => ((ELanguage)99).GetCode());
    }

    [Fact]
    public void LanguageHelper_FollowsCurrentUICulture()
    {
        // The UI culture is ambient state, so it is restored in finally to keep other tests from
        // seeing the changed value.
        var saved = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("hu-HU");
            Assert.Equal(ELanguage.Hungarian, LanguageHelper.GetCurrentUICultureLanguage());
            // Both en-US and the neutral "ar" resolve, so matching goes by language rather than by
            // the exact code returned by GetCode.
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Assert.Equal(ELanguage.English, LanguageHelper.GetCurrentUICultureLanguage());
            CultureInfo.CurrentUICulture = new CultureInfo("ar");
            Assert.Equal(ELanguage.Arabic, LanguageHelper.GetCurrentUICultureLanguage());
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            // A culture with no matching ELanguage member throws.
            Assert.Throws<InvalidOperationException>(() => LanguageHelper.GetCurrentUICultureLanguage());
        }
        finally
        {
            CultureInfo.CurrentUICulture = saved;
        }
    }

    [Fact]
    public void GetDisplayName_ReadsResource_FallsBackToMemberName()
    {
        var hu = new CultureInfo("hu-HU");

        Assert.Equal("Óra", EUnit.Hour.GetDisplayName(hu));
        // The invariant culture also yields the Hungarian spelling, so the neutral resource set
        // answers for it.
        Assert.Equal("Dollár", EUnit.USD.GetDisplayName(CultureInfo.InvariantCulture));
        // Piece has no resource entry and falls back to its member name, and the language names do
        // the same.
        Assert.Equal("Piece", EUnit.Piece.GetDisplayName(hu));
        Assert.Equal("Hungarian", ELanguage.Hungarian.GetDisplayName(hu));
    }
}
