/*
 * Asserts what RestApiClient and AIManagerApiClient put on the wire, read back through
 * RecordingHandler. The tests cover JSON serialization, the Authorization and X-Api-Key headers,
 * and Accept-Language from an explicit argument or from AcceptLanguageHeaderHandler.
 */
using SelmeNex.Shared.ApiConnectors.Clients.Implementation;
using SelmeNex.Shared.ApiConnectors.DelegatingHandlers;

namespace SelmeNex.Shared.Tests;

public class RestApiClientTests
{
    [Fact]
    public async Task PostAsync_SendsCamelCaseJsonWithoutNulls()
    {
        var handler = new RecordingHandler();
        var client = new RestApiClient(handler.Http());

        await client.PostAsync("/x", new { FullName = "a", Note = (string?)null });

        // Property names are camel-cased, and the null Note is left out entirely rather than
        // written as null.
        Assert.Equal("{\"fullName\":\"a\"}", handler.Bodies[0]);
        Assert.Equal("application/json", handler.ContentTypes[0]);
    }

    [Fact]
    public async Task Headers_BearerAndExactlyOneApiKey_NoAuthorizationForBlankToken()
    {
        var handler = new RecordingHandler();
        var client = new AIManagerApiClient(handler.Http());
        client.SetAccessToken("tok");
        client.SetLicenceKey("key");

        await client.GetAsync("/a");
        await client.PostAsync("/c", new StringContent("x"));
        // A whitespace-only token removes Authorization from later requests instead of sending an
        // empty bearer.
        client.SetAccessToken(" ");
        await client.DeleteAsync("/b");

        Assert.All(handler.Requests.Take(2), r => Assert.Equal("Bearer tok", r.Headers.Authorization!.ToString()));
        // Each of the three requests carries exactly one key value, so the header is not appended
        // again per call.
        Assert.All(handler.Requests, r => Assert.Equal(["key"], r.Headers.GetValues("X-Api-Key")));
        Assert.Null(handler.Requests[2].Headers.Authorization);
    }

    [Fact]
    public async Task PostRawAsync_AddsAcceptLanguageOnlyWhenGiven()
    {
        var handler = new RecordingHandler();
        var client = new RestApiClient(handler.Http());

        await client.PostRawAsync("/raw", new ByteArrayContent([1]), "en-GB");
        await client.PostRawAsync("/raw", new ByteArrayContent([1]));

        // The explicit language becomes the only Accept-Language value, and omitting it adds none.
        Assert.Equal(["en-GB"], handler.Requests[0].Headers.AcceptLanguage.Select(l => l.Value));
        Assert.Empty(handler.Requests[1].Headers.AcceptLanguage);
    }

    [Fact]
    public async Task AcceptLanguageHeaderHandler_AddsResolvedLanguageAndKeepsCallers()
    {
        var recorder = new RecordingHandler();
        var language = "hu-HU";
        // The delegate is read on each request, so reassigning the local variable changes the
        // header of the next call.
        var http = new HttpClient(new AcceptLanguageHeaderHandler(() => language) { InnerHandler = recorder })
        {
            BaseAddress = new Uri("http://backend.test/")
        };
        var client = new RestApiClient(http);

        await client.GetAsync("/a");
        language = "ar-SA";
        await client.GetAsync("/b");
        await client.PostRawAsync("/c", new ByteArrayContent([1]), "en-GB");

        // The third request keeps only the caller's en-GB, so the handler adds nothing when the
        // header is already present. Joining the values makes any duplicate fail the comparison.
        Assert.Equal(["hu-HU", "ar-SA", "en-GB"],
            recorder.Requests.Select(r => string.Join(",", r.Headers.GetValues("Accept-Language"))));
    }
}
