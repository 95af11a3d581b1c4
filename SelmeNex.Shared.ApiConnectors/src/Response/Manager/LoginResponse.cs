/*
 * Manager login types: a token pair, a result pairing tokens with a possible validation error, and
 * a created med-assist user's Id and email.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{

    public sealed class LoginResponse
    {
        public TokenResponse AccessToken { get; set; } = default!;

        public TokenResponse RefreshToken { get; set; } = default!;
    }

    public sealed class LoginResult
    {
        public LoginResponse Response { get; set; } = default!;

        public ValidationProblemDetailsDto Error { get; set; } = default!;

        /// <summary>
        /// True only with no error and a non-empty access token, e.g. tokens present but Error set
        /// gives false; a null Response is absorbed by ?..
        /// </summary>
        public bool IsSuccess => Error == null && Response?.AccessToken != null && !string.IsNullOrEmpty(Response.AccessToken.Token);
    }


    public sealed class MedAssistUserResponse
	{
		public Guid Id { get; set; }

		public string Email { get; set; } = default!;
	}
}
