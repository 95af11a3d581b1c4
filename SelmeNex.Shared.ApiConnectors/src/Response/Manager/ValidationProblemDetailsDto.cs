namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
    /// <summary>
    /// Validációs probléma (ProblemDetails) válasz: mezőnként a hibaüzenetek.
    /// </summary>
    public sealed class ValidationProblemDetailsDto
    {
        public string? Title { get; set; }

        public string? Detail { get; set; }

        public int? Status { get; set; }

        public Dictionary<string, string[]>? Errors { get; set; }
    }
}
