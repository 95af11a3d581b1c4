/*
 * Body posted by ForgotPasswordAsync; one field carries either identifier kind.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Client
{
    public sealed class ForgotPasswordRequest
    {
        public string EmailOrTelephone { get; set; } = default!;
    }
}
