namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    /// <summary>
    /// The MedAssist password reset uses email only.
    /// </summary>
    public sealed class ForgotPasswordRequest
    {
        public string Email { get; set; } = default!;
    }
}
