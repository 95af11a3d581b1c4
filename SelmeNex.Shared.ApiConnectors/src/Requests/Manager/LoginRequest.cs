/*
 * Manager login takes an email only, unlike the client request's email-or-phone field.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class LoginRequest
    {
        public string Email { get; set; } = default!;

        public string Password { get; set; } = default!;
    }
}
