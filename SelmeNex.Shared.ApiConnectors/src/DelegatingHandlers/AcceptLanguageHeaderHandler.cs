/*
 * Adds an Accept-Language header to each outgoing request that lacks one, taking the value from a
 * resolver delegate.
 */
using System.Net.Http.Headers;

namespace SelmeNex.Shared.ApiConnectors.DelegatingHandlers
{
	public sealed class AcceptLanguageHeaderHandler : DelegatingHandler
	{
		private readonly Func<string?> _languageResolver;

		/// <summary>
		/// A fixed string is wrapped in a resolver that always returns it; a blank string means the
		/// header is never added.
		/// </summary>
		public AcceptLanguageHeaderHandler(string defaultLang) : this(() => defaultLang) { }

		public AcceptLanguageHeaderHandler(Func<string?> languageResolver)
			=> _languageResolver = languageResolver ?? (() => null);

		protected override Task<HttpResponseMessage> SendAsync(
			HttpRequestMessage request,
			CancellationToken cancellationToken)
		{
			// A header already set on the request wins and the resolver is not called.
			if (!request.Headers.Contains("Accept-Language"))
			{
				var lang = _languageResolver();               // ← futásidőben kérjük le
				if (!string.IsNullOrWhiteSpace(lang))
					request.Headers.TryAddWithoutValidation("Accept-Language", lang);
			}

			return base.SendAsync(request, cancellationToken);
		}
	}
}
