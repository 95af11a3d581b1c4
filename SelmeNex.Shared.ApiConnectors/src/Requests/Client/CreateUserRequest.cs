namespace SelmeNex.Shared.ApiConnectors.Requests.Client
{
    /// <summary>
    /// The new user's credentials, the same ones the Client LoginRequest sends.
    /// </summary>
    public sealed class CreateUserRequest
    {
        public string Email { get; set; } = default!;

        public string Password { get; set; } = default!;
    }
}
