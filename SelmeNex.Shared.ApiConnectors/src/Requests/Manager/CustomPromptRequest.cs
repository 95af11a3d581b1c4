/*
 * Refers to a stored prompt by its Guid and adds a user message and an ELanguage value.
 */
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class CustomPromptRequest
    {
        public Guid PromptId { get; set; }

        public string UserMessage { get; set; } = default!;

        public ELanguage Language { get; set; }
    }
}
