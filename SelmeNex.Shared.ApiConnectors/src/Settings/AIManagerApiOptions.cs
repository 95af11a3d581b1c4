/*
 * Holds an API's base URL and key, each checked by data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;

namespace SelmeNex.Shared.ApiConnectors.Settings;

public sealed class AIManagerApiOptions
{
    /// <summary>
    /// Nullable so binding can leave it unset; Required then rejects null or empty.
    /// </summary>
    [Required]
    [Url]
    public string? BaseUrl { get; set; }

    [Required]
    public string? ApiKey { get; set; }
}
