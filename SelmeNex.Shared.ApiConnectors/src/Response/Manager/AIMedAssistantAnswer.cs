/*
 * Models the medical assistant's AI reply: payload, token counts, success flag and error text,
 * with the payload's section texts bound to fixed JSON keys.
 */
using System.Text.Json.Serialization;

namespace SelmeNex.Shared.ApiConnectors.Response.Manager
{
	public sealed class AIMedAssistantAnswer
	{
		public AIMedAssistantData Data { get; set; } = default!;

		public int InputTokenCount { get; set; }

		public int OutputTokenCount { get; set; }

        public bool Success { get; set; }

        public string? ErrorMessage { get; set; }
    }


	public sealed class AIMedAssistantData
	{
		public bool Found { get; set; }

		/// <summary>
		/// JsonPropertyName binds these properties to accented Hungarian JSON keys, spaces
		/// included, so renaming a property leaves the wire format unchanged; any section missing
		/// from the JSON stays an empty string.
		/// </summary>
		[JsonPropertyName("Anamnézis")]
		public string Anamnezis { get; set; } = string.Empty;

		[JsonPropertyName("Státusz")]
		public string Statusz { get; set; } = string.Empty;

		[JsonPropertyName("Diagnózis")]
		public string Diagnózis { get; set; } = string.Empty;

		[JsonPropertyName("Terápia")]
		public string Terapia { get; set; } = string.Empty;

		[JsonPropertyName("Vélemény és Javaslat")]
		public string VelemenyEsJavaslat { get; set; } = string.Empty;


		public List<EvidenceItem>? Evidence { get; set; }
		public string? Notes { get; set; }
	}

	/// <summary>
	/// Shared by both AI answer types; Timestamp is kept as a raw string and never parsed.
	/// </summary>
	public sealed class EvidenceItem
	{
		public string Section { get; set; } = default!;
		public string Quote { get; set; } = default!;

		public string Timestamp { get; set; } = default!;
	}
}
