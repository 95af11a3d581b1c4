/*
 * Turns a validation problem into one display string, using the first available of: bulleted
 * messages, Detail, Title, or a fixed Hungarian fallback; null input gives an empty string.
 */
using SelmeNex.Shared.ApiConnectors.Response.Manager;
using System.Text;

namespace SelmeNex.Shared.ApiConnectors.Helpers
{
	public static class ErrorMessage
	{
		public static string BuildErrorMessage(ValidationProblemDetailsDto? result)
		{
			if (result is null)
				return string.Empty;

			// 1) Validációs hibák blokkja
			if (result.Errors is not null && result.Errors.Count > 0)
			{
				var sb = new StringBuilder();

				foreach (var kvp in result.Errors)
				{
					foreach (var msg in kvp.Value)
					{
						sb.AppendLine($"• {msg}");
					}
				}

				// E.g. errors {"Email": ["Required", "Invalid"]} give "• Required\n• Invalid";
				// keys are dropped, Trim removes the last newline, and entries with no messages
				// give an empty string.
				return sb.ToString().Trim();
			}

			// 2) Probléma részletei (detail)
			if (!string.IsNullOrWhiteSpace(result.Detail))
				return result.Detail;

			// 3) Címsor betöltése vagy minimális fallback
			if (!string.IsNullOrWhiteSpace(result.Title))
				return result.Title;

			return "Ismeretlen hiba történt.";
		}

	}
}
