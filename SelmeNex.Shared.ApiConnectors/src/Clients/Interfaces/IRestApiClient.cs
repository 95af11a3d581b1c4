/*
 * Declares the HTTP operations and the token and licence-key setters that RestApiClient
 * implements. Callers can then send authenticated requests through a substitutable abstraction.
 */
namespace SelmeNex.Shared.ApiConnectors.Clients.Interfaces
{
    public interface IRestApiClient
    {
        Task<HttpResponseMessage> PostAsync(string relativeUrl, object? body, CancellationToken ct = default);
        Task<HttpResponseMessage> PostAsync(string relativeUrl, HttpContent content, CancellationToken ct = default);
        Task<HttpResponseMessage> GetAsync(string relativeUrl, CancellationToken ct = default);
        void SetAccessToken(string token);
        void SetLicenceKey(string licenceKey);
        /// <summary>
        /// The acceptLanguage value, when non-blank, is forwarded as an Accept-Language header.
        /// </summary>
        Task<HttpResponseMessage> PostRawAsync(
            string relativeUrl,
            HttpContent content,
            string? acceptLanguage = null,
            CancellationToken ct = default);

        Task<HttpResponseMessage> DeleteAsync(string relativeUrl, CancellationToken ct = default);
    }
}
