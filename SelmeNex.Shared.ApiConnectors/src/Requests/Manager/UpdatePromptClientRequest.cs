namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    /// <summary>
    /// Replaces the name and text of the prompt with the given id.
    /// </summary>
    public sealed class UpdatePromptClientRequest
    {
        public Guid Id { get; set; }

        public string Name { get; set; } = default!;

        public string Text { get; set; } = default!;
    }
}
