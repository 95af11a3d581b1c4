/*
 * Pairs a user message with an ELanguage value for an assistant call.
 */
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class AIAssistantRequest
    {
        public string UserMessage { get; set; } = default!;

        public ELanguage Language { get; set; }
    }
}
