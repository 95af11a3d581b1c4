/*
 * Holds a prompt's name and text; neither property has a default value.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class CreatePromptClientRequest
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }
}
