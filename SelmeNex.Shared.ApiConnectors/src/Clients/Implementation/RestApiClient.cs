/*
 * Sends GET, POST and DELETE requests to relative URLs through one injected HttpClient, so the
 * client needs a BaseAddress for them to resolve. A bearer token and an X-Api-Key header come from
 * values kept on the instance by the two setters. Every send method builds a new request, passes
 * it to ApplyAuthHeaders and sends it with ResponseHeadersRead. Status codes are never checked,
 * and the caller owns and must dispose the returned response.
 */
using SelmeNex.Shared.ApiConnectors.Clients.Interfaces;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelmeNex.Shared.ApiConnectors.Clients.Implementation
{
    public class RestApiClient : IRestApiClient
    {
        private readonly HttpClient _http;
        /// <summary>
        /// Both values are read on every request, so a setter call changes the headers of all later
        /// calls from this instance.
        /// </summary>
        private string? _accessToken;
        private string? _licenceKey;

        public RestApiClient(HttpClient http) => _http = http;

        public void SetAccessToken(string token) => _accessToken = token;
        public void SetLicenceKey(string licenceKey) => _licenceKey = licenceKey;

        /// <summary>
        /// A null, empty or whitespace value adds no header, so nothing is sent until a setter has
        /// stored a non-blank value.
        /// </summary>
        private void ApplyAuthHeaders(HttpRequestMessage request)
        {
            if (!string.IsNullOrWhiteSpace(_accessToken))
            {
                request.Headers.Authorization =
                    new AuthenticationHeaderValue("Bearer", _accessToken);
            }

            if (!string.IsNullOrWhiteSpace(_licenceKey))
            {
                // Removing first keeps a single X-Api-Key value on the request.
                request.Headers.Remove("X-Api-Key");
                request.Headers.TryAddWithoutValidation("X-Api-Key", _licenceKey);
            }
        }

        public async Task<HttpResponseMessage> PostAsync(
            string relativeUrl, object? body, CancellationToken ct = default)
        {
            // The using block disposes the request after the send, while the returned response
            // stays open.
            using var request = new HttpRequestMessage(HttpMethod.Post, relativeUrl);

            ApplyAuthHeaders(request);

            // A null body sends a POST with no content.
            if (body is not null)
            {
                var json = JsonSerializer.Serialize(body, _jsonOptions);
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            }

            // ResponseHeadersRead completes the task once headers arrive, so the body may still be
            // streaming when the caller reads it.
            return await _http
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the content through PostRawAsync, so the auth headers are applied as on every
        /// other call.
        /// </summary>
        public Task<HttpResponseMessage> PostAsync(
            string relativeUrl, HttpContent content, CancellationToken ct = default)
            => PostRawAsync(relativeUrl, content, ct: ct);

        public async Task<HttpResponseMessage> GetAsync(
            string relativeUrl, CancellationToken ct = default)
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, relativeUrl);
            ApplyAuthHeaders(request);

            return await _http
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct)
                .ConfigureAwait(false);
        }

        public async Task<HttpResponseMessage> PostRawAsync(
            string relativeUrl, HttpContent content, string? acceptLanguage = null,
            CancellationToken ct = default)
        {
            // Disposing this request when the method ends also disposes the caller's content, so
            // it cannot be sent again.
            using var request = new HttpRequestMessage(HttpMethod.Post, relativeUrl)
            {
                Content = content
            };

            ApplyAuthHeaders(request);

            // The header is added without format checks, and only when the value is non-blank.
            if (!string.IsNullOrWhiteSpace(acceptLanguage))
                request.Headers.TryAddWithoutValidation("Accept-Language", acceptLanguage);

            return await _http
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct)
                .ConfigureAwait(false);
        }

        public async Task<HttpResponseMessage> DeleteAsync(
            string relativeUrl, CancellationToken ct = default)
        {
            using var request = new HttpRequestMessage(HttpMethod.Delete, relativeUrl);
            ApplyAuthHeaders(request);

            return await _http
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by every JSON post. For example, a UserId property is written as "userId", and a
        /// property holding null is left out.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
    }
}
