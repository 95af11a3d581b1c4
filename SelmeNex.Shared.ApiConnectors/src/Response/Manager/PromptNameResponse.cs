/*
 * A prompt's Guid with its display name, for listing prompts.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
	public sealed class PromptNameResponse
	{
		public Guid Id { get; set; }

		public string Name { get; set; } = default!;
	}
}
