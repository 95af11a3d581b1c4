namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    /// <summary>
    /// A cég adatai az onboardinghoz.
    /// </summary>
    public sealed class CreateCompanyRequest
    {
        public string ShortName { get; set; } = default!;

        public string TaxNumber { get; set; } = default!;
    }
}
