/*
 * Links a prompt to a user through their two Guid identifiers.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class AddPromptClientRequest
    {
        public Guid PromptId { get; set; }

        public Guid UserId { get; set; }
    }
}
