/*
 * Checks the fallback chain of ErrorMessage.BuildErrorMessage over a ValidationProblemDetailsDto,
 * and the data-annotation rules on AIManagerApiOptions.
 */
using System.ComponentModel.DataAnnotations;
using SelmeNex.Shared.ApiConnectors.Helpers;
using SelmeNex.Shared.ApiConnectors.Response.Manager;
using SelmeNex.Shared.ApiConnectors.Settings;

namespace SelmeNex.Shared.Tests;

public class ErrorMessageAndOptionsTests
{
    [Fact]
    public void BuildErrorMessage_BulletsElseDetailElseTitleElseGeneric()
    {
        var errors = new Dictionary<string, string[]> { ["Email"] = ["Foglalt.", "Hosszú."], ["TaxNumber"] = ["Üres."] };

        // Every field's messages are flattened in dictionary order into bullet lines, and Detail
        // is ignored once any error exists. Line endings are normalized so the comparison holds on
        // any platform.
        Assert.Equal("• Foglalt.\n• Hosszú.\n• Üres.",
            ErrorMessage.BuildErrorMessage(new ValidationProblemDetailsDto { Errors = errors, Detail = "d" }).ReplaceLineEndings("\n"));
        // An empty Errors dictionary counts as no errors, so Detail wins over Title.
        Assert.Equal("d", ErrorMessage.BuildErrorMessage(new ValidationProblemDetailsDto { Errors = [], Detail = "d", Title = "t" }));
        // A whitespace-only Detail is skipped just like a missing one.
        Assert.Equal("t", ErrorMessage.BuildErrorMessage(new ValidationProblemDetailsDto { Detail = " ", Title = "t" }));
        Assert.Equal("Ismeretlen hiba történt.", ErrorMessage.BuildErrorMessage(new ValidationProblemDetailsDto()));
        // Null input gives an empty string, not the generic message.
        Assert.Equal("", ErrorMessage.BuildErrorMessage(null));
    }

    [Theory]
    [InlineData("http://127.0.0.1:5080", "key", true)]
    [InlineData("http://127.0.0.1:5080", null, false)]
    [InlineData("nem-url", "key", false)]
    public void AIManagerApiOptions_DataAnnotations(string baseUrl, string? apiKey, bool valid)
    {
        var options = new AIManagerApiOptions { BaseUrl = baseUrl, ApiKey = apiKey };

        // Passing true makes Validator check every attribute, not only Required, so the malformed
        // BaseUrl case can fail.
        Assert.Equal(valid, Validator.TryValidateObject(options, new ValidationContext(options), [], true));
    }
}
