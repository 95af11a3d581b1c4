/*
 * Converts amounts between units, adds time spans to dates, sums mixed-unit amounts, and looks up
 * the categories and allowed units of units and features. The static constructor reads the
 * UnitCategory and AllowedUnit attributes from the EUnit and EFeature fields once and freezes them
 * into lookup tables, which every public method reads. ConvertTo scales through a base amount
 * (bytes or seconds) from two fixed tables. AddTo, ConvertTo and Sum first check categories
 * through GetUnitCategory, which throws for a unit without a UnitCategory attribute.
 */
using SelmeNex.Shared.Enums.Attributes;
using System.Collections.Frozen;

namespace SelmeNex.Shared.Enums.Extensions;

/// <summary>
/// Bővítő osztály az EUnitCategory enumhoz.
/// </summary>
public static class EUnitCategoryExtensions
{
    /// <summary>
    /// Filled in with string.Format, with the feature name as {0}.
    /// </summary>
    private const string AllowedUnitNotFoundMessage = "A(z) {0} enum értékhez nincs definiálva engedélyezett mértékegység.";

    /// <summary>
    /// Shared by ConvertTo and Sum to reject Quantity and Currency conversions.
    /// </summary>
    private const string CannotConvertMessage = "Pénznemek és megszámlálható mértékegységek esetén nem végezhető átváltás.";
    private const string CategoryMismatchMessage = "A két mértékegység kategóriája nem egyezik meg.";
    private const string NotTimeUnitMessage = "A megadott mértékegység nem időegység.";
    private const string SumCategoryMismatchMessage = "Az összeadandó mértékegységek kategóriája nem egyezik meg a cél mértékegység kategóriájával.";
    private const string UnitCategoryNotFoundMessage = "A(z) {0} enum értékhez nincs definiálva mértékegység kategória.";
    private const string UnknownUnitCategoryMessage = "Ismeretlen mértékegység kategória.";
    private const string ValueCannotBeNegativeMessage = "Az érték nem lehet negatív.";

    /// <summary>
    /// Bytes per unit in binary multiples; 1024*1024*1024 still fits in an int, but the terabyte
    /// product does not, so it is computed as ulong from the first factor.
    /// </summary>
    private static readonly FrozenDictionary<EUnit, ulong> DataSizeToBytes = new Dictionary<EUnit, ulong>{
        [EUnit.Byte] = 1,
        [EUnit.Kilobyte] = 1024,
        [EUnit.Megabyte] = 1024 * 1024,
        [EUnit.Gigabyte] = 1024 * 1024 * 1024,
        [EUnit.Terabyte] = 1024UL * 1024 * 1024 * 1024
    }.ToFrozenDictionary();

    /// <summary>
    /// Seconds per unit; Year is 365.25 days (31557600) and Month is exactly one twelfth of it, so
    /// ConvertTo uses average lengths, unlike the calendar arithmetic in AddTo.
    /// </summary>
    private static readonly FrozenDictionary<EUnit, ulong> TimeToSeconds = new Dictionary<EUnit, ulong>{
        [EUnit.Second] = 1,
        [EUnit.Minute] = 60,
        [EUnit.Hour] = 3600,
        [EUnit.Day] = 86400,
        [EUnit.Week] = 604800,
        [EUnit.Month] = 2629800,
        [EUnit.Year] = 31557600
    }.ToFrozenDictionary();

    /// <summary>
    /// Holds only units that carry a UnitCategory attribute; _categoryUnits is grouped from it.
    /// </summary>
    private static readonly FrozenDictionary<EUnit, EUnitCategory> _unitCategories;
    /// <summary>
    /// A null value means the feature's attribute named a unit or nothing; a missing key means the
    /// feature has no AllowedUnit attribute.
    /// </summary>
    private static readonly FrozenDictionary<EFeature, EUnitCategory?> _allowedUnitCategories;
    private static readonly FrozenDictionary<EFeature, EUnit?> _allowedUnits;
    private static readonly FrozenDictionary<EUnitCategory, EUnit[]> _categoryUnits;

    /// <summary>
    /// Runs once before the first use of the class.
    /// </summary>
    static EUnitCategoryExtensions()
    {
        // GetUnitCategory
        var unitCategories = new Dictionary<EUnit, EUnitCategory>();
        foreach (EUnit value in Enum.GetValues<EUnit>())
        {
            // Finds the enum field by the value's name to read its attribute.
            if (Attribute.GetCustomAttribute(typeof(EUnit).GetField(value.ToString())!, typeof(UnitCategoryAttribute))
                is UnitCategoryAttribute attribute)
            {
                // Units without the attribute are left out, so GetUnitCategory throws for them.
                unitCategories[value] = attribute.Category;
            }
        }
        _unitCategories = unitCategories.ToFrozenDictionary();

        // GetAllowedUnitCategory, GetAllowedUnit
        var allowedUnitCategories = new Dictionary<EFeature, EUnitCategory?>();
        var allowedUnits = new Dictionary<EFeature, EUnit?>();
        foreach (EFeature value in Enum.GetValues<EFeature>())
        {
            if (Attribute.GetCustomAttribute(typeof(EFeature).GetField(value.ToString())!, typeof(AllowedUnitAttribute))
                is AllowedUnitAttribute attribute)
            {
                // The parameterless attribute stores null in both tables, so
                // ArtificialIntelligenceBase returns null from both getters rather than throwing.
                allowedUnitCategories[value] = attribute.Category;
                allowedUnits[value] = attribute.Unit;
            }
        }
        _allowedUnitCategories = allowedUnitCategories.ToFrozenDictionary();
        _allowedUnits = allowedUnits.ToFrozenDictionary();

        // GetCategoryUnits
        _categoryUnits = _unitCategories.GroupBy(kvp => kvp.Value)
            .ToFrozenDictionary(g => g.Key, g => g.Select(kvp => kvp.Key)
            .ToArray());
    }

    /// <summary>
    /// Visszatérési értéke a kiindulási időpont és az időérték összegeként keletkező időpont.
    /// </summary>
    /// <param name="unit">TimeUnit</param>
    /// <param name="dateTime">DateTime</param>
    /// <param name="value">double</param>
    /// <returns>DateTime</returns>
    public static DateTime AddTo(this EUnit unit, DateTime dateTime, double value)
    {
        // An EUnit without a category throws InvalidOperationException here before the
        // ArgumentException.
        if (unit.GetUnitCategory() != EUnitCategory.Time)
        {
            throw new ArgumentException(NotTimeUnitMessage, nameof(unit));
        }

        // Zero is allowed and returns the date unchanged.
        if (value < 0)
        {
            throw new ArgumentException(ValueCannotBeNegativeMessage, nameof(value));
        }

        // Month and Year truncate the value to int, so 1.9 months adds one month; Week adds value
        // × 7 days.
        return unit switch
        {
            EUnit.Second => dateTime.AddSeconds(value),
            EUnit.Minute => dateTime.AddMinutes(value),
            EUnit.Hour => dateTime.AddHours(value),
            EUnit.Day => dateTime.AddDays(value),
            EUnit.Week => dateTime.AddDays(value * 7),
            EUnit.Month => dateTime.AddMonths((int)value),
            EUnit.Year => dateTime.AddYears((int)value),
            _ => throw new ArgumentOutOfRangeException(nameof(unit))
        };
    }

    /// <summary>
    /// Visszatérési értéke a cél mértékegységre konvertált érték.
    /// </summary>
    /// <param name="currentUnit">Unit</param>
    /// <param name="value">double</param>
    /// <param name="targetUnit">Unit</param>
    /// <returns>double</returns>
    public static double ConvertTo(this EUnit currentUnit, double value, EUnit targetUnit)
    {
        var category = currentUnit.GetUnitCategory();

        // Rejected even when both units are the same, e.g. HUF to HUF.
        if (category is EUnitCategory.Quantity or EUnitCategory.Currency)
        {
            throw new ArgumentException(CannotConvertMessage, nameof(currentUnit));
        }

        // Units of different categories, such as Minute and Megabyte, cannot be converted.
        if (category != targetUnit.GetUnitCategory())
        {
            throw new ArgumentException(CategoryMismatchMessage, nameof(targetUnit));
        }

        if (value < 0)
        {
            throw new ArgumentException(ValueCannotBeNegativeMessage, nameof(value));
        }

        if (category == EUnitCategory.DataSize)
        {
            // 3 Megabyte to Kilobyte gives 3 × 1048576 / 1024 = 3072.
            return (value * DataSizeToBytes[currentUnit]) / DataSizeToBytes[targetUnit];
        }
        else if (category == EUnitCategory.Time)
        {
            // 90 Minute to Hour gives 90 × 60 / 3600 = 1.5.
            return (value * TimeToSeconds[currentUnit]) / TimeToSeconds[targetUnit];
        }

        // Only a unit whose category is not one of the four handled gets here.
        throw new InvalidOperationException(UnknownUnitCategoryMessage);
    }

    /// <summary>
    /// Visszaadja a megengedett mértékegység kategóriát a funkcióhoz.
    /// </summary>
    /// <param name="feature">EFeature</param>
    /// <returns>EUnitCategory?</returns>
    public static EUnitCategory? GetAllowedUnitCategory(this EFeature feature) =>
        _allowedUnitCategories.TryGetValue(feature, out var category)
            ? category
            : throw new InvalidOperationException(string.Format(AllowedUnitNotFoundMessage, feature));

    /// <summary>
    /// Visszaadja a megengedett mértékegységet a funkcióhoz.
    /// </summary>
    /// <param name="feature">EFeature</param>
    /// <returns>EUnit?</returns>
    public static EUnit? GetAllowedUnit(this EFeature feature) =>
        _allowedUnits.TryGetValue(feature, out var unit)
                  ? unit
                  : throw new InvalidOperationException(string.Format(AllowedUnitNotFoundMessage, feature));

    /// <summary>
    /// Adott mennyiség kategóriához tartozó összes mértékegységet visszaadja.
    /// </summary>
    /// <param name="category">EUnitCategory</param>
    /// <returns>IEnumerable&lt;EUnit&gt;</returns>
    public static IEnumerable<EUnit> GetCategoryUnits(this EUnitCategory category) =>
        _categoryUnits.TryGetValue(category, out EUnit[]? value)
        ? value
        : [];

    /// <summary>
    /// Visszaadja a mértékegység mennyiség kategóriát.
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <returns>EUnitCategory</returns>
    public static EUnitCategory GetUnitCategory(this EUnit unit) =>
        _unitCategories.TryGetValue(unit, out var category)
                  ? category
                  : throw new InvalidOperationException(string.Format(UnitCategoryNotFoundMessage, unit));

    /// <summary>
    /// Mértékegység összeg visszatérési értéke a konvertált mértékegységek összegeként.
    /// </summary>
    /// <param name="units">IDictionary&lt;Unit,double&gt;</param>
    /// <param name="targetUnit">Unit</param>
    /// <returns>double</returns>
    public static double Sum(this IDictionary<EUnit, double> units, EUnit targetUnit)
    {
        EUnitCategory targetCategory = targetUnit.GetUnitCategory();
        // Any key of another category fails, and an uncategorised key throws from GetUnitCategory;
        // an empty dictionary passes.
        if (units.Keys.Any(u => u.GetUnitCategory() != targetCategory))
        {
            throw new ArgumentException(SumCategoryMismatchMessage, nameof(units));
        }

        // Quantity and Currency amounts are never converted, so each key must already be the
        // target unit, e.g. {EUR: 5} summed as USD throws.
        if (targetCategory is EUnitCategory.Quantity or EUnitCategory.Currency)
        {
            if (units.Keys.Any(u => u != targetUnit))
            {
                throw new ArgumentException(CannotConvertMessage, nameof(units));
            }
            // These values are added unchecked, while the conversion branch rejects negative
            // values through ConvertTo.
            return units.Values.Sum();
        }

        double sum = 0.0;
        foreach (var kvp in units)
        {
            // Each amount is converted to the target before adding: {Minute: 30, Hour: 1} into
            // Minute gives 30 + 60 = 90.
            sum += kvp.Key.ConvertTo(kvp.Value, targetUnit);
        }

        // An empty dictionary gives 0.0.
        return sum;
    }
}
