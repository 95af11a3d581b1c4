/*
 * A token string together with its expiry as a DateTime.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Client
{
    public sealed class TokenResponse
    {
        public string Token { get; set; } = default!;

        public DateTime ExpiryAt { get; set; }
    }
}
