/*
 * Runs each regex accessor on POCodePatterns by reflection, with one sample that must match and
 * one that must not.
 */
using System.Text.RegularExpressions;
using SelmeNex.Shared.Constants.POCode;

namespace SelmeNex.Shared.Tests;

public class POCodePatternsTests
{
    /// <summary>
    /// The GB3 and GB6 rows swap their samples, so the spaced nine-digit form and the twelve-digit
    /// form are each accepted by only one pattern.
    /// </summary>
    public static TheoryData<string, string, string> Codes => new()
    {
        { "AT", "ATU12345678", "ATU1234567" },
        { "BE", "BE0123456789", "BE2123456789" },
        { "DK", "DK12 34 56 78", "DK12-34-56-78" },
        { "ES", "ESX1234567Y", "ESX123456Y" },
        { "GB3", "GB123 4567 89", "GB123456789012" },
        { "GB6", "GB123456789012", "GB123 4567 89" }
    };

    [Theory]
    [MemberData(nameof(Codes))]
    public void Pattern_AcceptsValidAndRefusesInvalid(string country, string valid, string invalid)
    {
        // GetMethod finds public methods only, and Invoke with a null target needs a static
        // parameterless one. A misspelled key surfaces as a NullReferenceException.
        var regex = (Regex)typeof(POCodePatterns).GetMethod(country)!.Invoke(null, null)!;

        Assert.Matches(regex, valid);
        Assert.DoesNotMatch(regex, invalid);
    }
}
