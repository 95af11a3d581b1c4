/*
 * Credentials posted by AIClientService.LoginAsync; the identifier may be email or phone.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Client
{
	public sealed class LoginRequest
	{
		public string EmailOrTelephone { get; set; } = default!;

		public string Password { get; set; } = default!;
	}
}
