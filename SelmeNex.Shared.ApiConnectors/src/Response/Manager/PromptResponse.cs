namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
    /// <summary>
    /// A stored prompt with its id, name and text.
    /// </summary>
    public sealed class PromptResponse
    {
        public Guid Id { get; set; }

        public string Name { get; set; } = default!;

        public string Text { get; set; } = default!;
    }
}
