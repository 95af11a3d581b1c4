/*
 * Models an AI reply to a custom prompt: a payload, input and output token counts, a success flag
 * and optional error text.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
	public sealed class AICustomPromptAnswer
	{
		public AICustomPromptData Data { get; set; } = default!;

		public int InputTokenCount { get; set; }

		public int OutputTokenCount { get; set; }

		public bool Success { get; set; }

		public string? ErrorMessage { get; set; }
	}

	public sealed class AICustomPromptData
	{
		public bool Found { get; set; }
		public List<EvidenceItem>? Evidence { get; set; }
		public string? Notes { get; set; }

		/// <summary>
		/// JSON properties not bound to Found, Evidence or Notes land here, e.g.
		/// {"Found":true,"Plan":"x"} stores "Plan" as a JsonElement.
		/// </summary>
		[JsonExtensionData]
		public Dictionary<string, JsonElement> Sections { get; set; } = new();
	}
}
