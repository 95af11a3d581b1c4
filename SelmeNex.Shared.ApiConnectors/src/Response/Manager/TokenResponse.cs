/*
 * Manager-side token string with its expiry as a DateTime.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
    public sealed class TokenResponse
    {
        public string Token { get; set; } = default!;

        public DateTime ExpiryAt { get; set; }
    }
}
