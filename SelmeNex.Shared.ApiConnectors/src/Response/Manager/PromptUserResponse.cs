/*
 * A user's Guid and email as linked to a prompt.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
    public sealed class PromptUserResponse
    {
        public Guid UserId { get; set; }
        public string Email { get; set; } = default!;
    }
}
