/*
 * Access and refresh tokens, each a token string paired with its expiry.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Client
{
	public sealed class LoginResponse
	{
		public TokenResponse AccessToken { get; set; } = default!;

		public TokenResponse RefreshToken { get; set; } = default!;
	}
}
