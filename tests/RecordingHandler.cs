/*
 * A test double placed at the bottom of an HttpClient pipeline, with factories that wire it into
 * API clients and services. Each request appends one entry to every list, so the same index
 * describes the same request. The responder decides the reply, and the convenience constructor
 * returns one canned reply for every request.
 */
using System.Net;
using System.Text;
using Microsoft.Extensions.Logging.Abstractions;
using SelmeNex.Shared.ApiConnectors.Clients.Implementation;
using SelmeNex.Shared.ApiConnectors.Services.Implementation;

namespace SelmeNex.Shared.Tests;

/// <summary>
/// Records every request (method, path, headers, body) and answers with the responder's reply.
/// </summary>
internal sealed class RecordingHandler(Func<HttpRequestMessage, HttpResponseMessage> respond) : HttpMessageHandler
{
    /// <summary>
    /// With no arguments, every request gets 200 with an empty JSON body.
    /// </summary>
    public RecordingHandler(HttpStatusCode status = HttpStatusCode.OK, string body = "", string mediaType = "application/json")
        : this(_ => Reply(status, body, mediaType)) { }

    public List<string> Calls { get; } = [];
    public List<HttpRequestMessage> Requests { get; } = [];
    public List<string?> Bodies { get; } = [];
    public List<string?> ContentTypes { get; } = [];

    public static HttpResponseMessage Reply(HttpStatusCode status, string body, string mediaType = "application/json")
        => new(status) { Content = new StringContent(body, Encoding.UTF8, mediaType) };

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken ct)
    {
        Calls.Add($"{request.Method} {request.RequestUri!.AbsolutePath}");
        Requests.Add(request);
        // The body is captured as text at send time so tests can compare strings, and null marks a
        // request without content.
        Bodies.Add(request.Content is null ? null : await request.Content.ReadAsStringAsync(ct));
        ContentTypes.Add(request.Content?.Headers.ContentType?.MediaType);
        return respond(request);
    }

    /// <summary>
    /// Each call builds a new HttpClient over this same handler, so every client made from it
    /// shares one recording.
    /// </summary>
    public HttpClient Http() => new(this) { BaseAddress = new Uri("http://backend.test/") };

    /// <summary>
    /// Admin and Client put a real API client and service over the recording pipeline, using a
    /// no-op logger.
    /// </summary>
    public AIAdminService Admin() => new(new AIManagerApiClient(Http()), NullLogger<AIAdminService>.Instance);

    public AIClientService Client() => new(new AIClientApiClient(Http()), NullLogger<AIClientService>.Instance);
}
