/*
 * Checks AIAdminService against canned HTTP replies. Each test builds a RecordingHandler with a
 * status, a body and a media type (or a reply function) and gets a service from its Admin(). The
 * test then calls the service and asserts both the returned value and what the handler recorded:
 * method and route, JSON body, content type and headers. Together the tests pin down the failure
 * contract: failed statuses give false, Guid.Empty, an empty list or null. The two onboarding
 * calls are the exception: they give null on success and a ValidationProblemDetailsDto for any
 * failure.
 */
using System.Net;
using SelmeNex.Shared.ApiConnectors.Requests.Manager;
using SelmeNex.Shared.ApiConnectors.Response.Manager;
using SelmeNex.Shared.ApiConnectors.Services.Implementation;
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.Tests;

public class AIAdminServiceTests
{
    [Fact]
    public async Task CreateUsageAsync_PostsUsageAndFollowsStatus()
    {
        // With no arguments the handler answers with a success status, which the True assertion
        // below relies on.
        var handler = new RecordingHandler();

        Assert.True(await handler.Admin().CreateUsageAsync(new CreateUsageRequest { Feature = "SpeechToText", Amount = 4 }));
        Assert.Equal("POST /Api/Usage/CreateUsage", handler.Calls[0]);
        // The request sets no Unit, and the expected body has no "unit" key, so the unset property
        // is left out of the camelCase JSON. The client test sets Unit and sees it sent.
        Assert.Equal("{\"feature\":\"SpeechToText\",\"amount\":4}", handler.Bodies[0]);
        // A 400 gives false rather than an exception.
        Assert.False(await new RecordingHandler(HttpStatusCode.BadRequest).Admin()
            .CreateUsageAsync(new CreateUsageRequest { Feature = "Nope" }));
    }

    /// <summary>
    /// Reading the rows: a success status gives back what the body says, true or false. A Forbidden
    /// status gives false even with a "true" body, so the status wins over the body. A body that is
    /// not a boolean ("maybe") also gives false instead of throwing.
    /// </summary>
    [Theory]
    [InlineData(HttpStatusCode.OK, "true", true)]
    [InlineData(HttpStatusCode.OK, "false", false)]
    [InlineData(HttpStatusCode.Forbidden, "true", false)]
    [InlineData(HttpStatusCode.OK, "maybe", false)]
    public async Task CheckIfFeatureIsAllowedAsync_ReadsBool_FailureOrUnreadableGivesFalse(HttpStatusCode status, string body, bool expected)
    {
        var handler = new RecordingHandler(status, body);

        var allowed = await handler.Admin().CheckIfFeatureIsAllowedAsync(new CheckIfFeatureIsAllowedRequest { Feature = "MedAssist" });

        Assert.Equal(expected, allowed);
        Assert.Equal("POST /Api/SubscriptionPlan/CheckIfFeatureIsAllowed", handler.Calls[0]);
    }

    /// <summary>
    /// Both onboarding calls share the same problem-details handling, so one theory runs each of
    /// them against its route.
    /// </summary>
    public static TheoryData<string, string> ProblemCalls => new()
    {
        { "create", "POST /Api/Onboarding/CreateMedAssistUser" },
        { "forgot", "POST /Api/Onboarding/ForgotMedAssistPassword" }
    };

    private static Task<ValidationProblemDetailsDto?> Call(AIAdminService service, string call) => call == "create"
        ? service.CreateMedAssistUserAsync(new CreateMedAssistUserRequest
        {
            User = new CreateUserRequest { Email = "a@b.hu", Password = "p" },
            Company = new CreateCompanyRequest { ShortName = "Kft", TaxNumber = "1" }
        })
        : service.ForgotMedAssistPasswordAsync(new ForgotPasswordRequest { Email = "a@b.hu" });

    [Theory]
    [MemberData(nameof(ProblemCalls))]
    public async Task ProblemCalls_NullOnSuccess_ParsedOn400_BodyAsDetailOtherwise(string call, string route)
    {
        var ok = new RecordingHandler();
        Assert.Null(await Call(ok.Admin(), call));
        Assert.Equal(route, ok.Calls[0]);
        Assert.Contains("a@b.hu", ok.Bodies[0]);

        // The key "TITLE" is upper case and still fills Title, so property names are matched
        // without regard to case.
        var problem = await Call(new RecordingHandler(HttpStatusCode.BadRequest,
            "{\"TITLE\":\"Hibás\",\"status\":400,\"errors\":{\"Email\":[\"Foglalt.\"]}}", "application/problem+json").Admin(), call);
        Assert.Equal(("Hibás", 400, "Foglalt."), (problem!.Title, problem.Status, problem.Errors!["Email"][0]));
        // An empty body, plain text and a JSON null each still give a DTO with Status 400, never
        // null, so a failed call cannot be mistaken for success.
        foreach (var unreadable in new[] { "", "Hibás kérés", "null" })
            Assert.Equal(400, (await Call(new RecordingHandler(HttpStatusCode.BadRequest, unreadable, "text/plain").Admin(), call))!.Status);

        // For a status other than 400, the raw body becomes Detail. With 500 and "boom", the DTO
        // holds Status 500, Detail "boom" and a Title starting with "HTTP 500".
        var other = await Call(new RecordingHandler(HttpStatusCode.InternalServerError, "boom", "text/plain").Admin(), call);
        Assert.Equal((500, "boom"), (other!.Status, other.Detail));
        Assert.StartsWith("HTTP 500", other.Title);
    }

    [Fact]
    public async Task LoginAsync_ReadsTokens_FailedStatusGivesEmptyResponse()
    {
        // The refresh token has no expiryAt, and the response still parses.
        var handler = new RecordingHandler(HttpStatusCode.OK,
            "{\"accessToken\":{\"token\":\"acc\",\"expiryAt\":\"2030-01-01T00:00:00\"},\"refreshToken\":{\"token\":\"ref\"}}");

        var login = await handler.Admin().LoginAsync(new LoginRequest { Email = "a@b.hu", Password = "p" });

        Assert.Equal("POST /Api/User/Login", handler.Calls[0]);
        Assert.Equal("{\"email\":\"a@b.hu\",\"password\":\"p\"}", handler.Bodies[0]);
        // Success is judged by wrapping the response in LoginResult, not by a null check on the
        // response.
        Assert.True(new LoginResult { Response = login! }.IsSuccess);
        var failed = await new RecordingHandler(HttpStatusCode.Unauthorized).Admin().LoginAsync(new LoginRequest { Email = "a@b.hu" });
        // A 401 still returns a response object, which is why the ! is used; LoginResult reports
        // it as failed.
        Assert.False(new LoginResult { Response = failed! }.IsSuccess);
    }

    [Theory]
    [InlineData("/Api/Onboarding/GetClientId")]
    [InlineData("/Api/Onboarding/GetCurrentUserId")]
    public async Task IdCalls_ReadJsonStringAndPlainText_FailureGivesEmpty(string route)
    {
        var id = Guid.NewGuid();
        // Both id calls share the same parsing, so one theory covers them and picks the method by
        // its route.
        Func<AIAdminService, Task<Guid>> get = route.EndsWith("GetClientId")
            ? s => s.GetClientIdAsync() : s => s.GetCurrentUserIdAsync();

        var json = new RecordingHandler(HttpStatusCode.OK, $"\"{id}\"");
        Assert.Equal(id, await get(json.Admin()));
        Assert.Equal($"GET {route}", json.Calls[0]);
        // A plain-text body is trimmed before parsing, so " {id}\n" still gives the id. A JSON
        // string in quotes, as above, works too.
        Assert.Equal(id, await get(new RecordingHandler(HttpStatusCode.OK, $" {id}\n", "text/plain").Admin()));
        // Text that is not a Guid, like a failed status, gives Guid.Empty rather than an
        // exception.
        Assert.Equal(Guid.Empty, await get(new RecordingHandler(HttpStatusCode.OK, "nem-guid", "text/plain").Admin()));
        Assert.Equal(Guid.Empty, await get(new RecordingHandler(HttpStatusCode.Unauthorized).Admin()));
    }

    [Fact]
    public async Task RunSttAsync_SendsNothingForEmptyAudio_ElseOctetStreamWithLanguage()
    {
        var handler = new RecordingHandler(HttpStatusCode.OK, "szöveg", "text/plain");
        var service = handler.Admin();

        // An empty array returns null without any request, as the empty Calls list proves.
        Assert.Null(await service.RunSttAsync([]));
        Assert.Empty(handler.Calls);

        Assert.Equal("szöveg", await service.RunSttAsync([1, 2, 3], "en-GB"));
        Assert.Equal("POST /RunStt", handler.Calls[0]);
        Assert.Equal("application/octet-stream", handler.ContentTypes[0]);
        // The language argument is sent as the Accept-Language header of this one request.
        Assert.Equal(["en-GB"], handler.Requests[0].Headers.GetValues("Accept-Language"));
    }

    [Fact]
    public async Task AskMedAssistAsync_ReadsHungarianSectionNames()
    {
        var handler = new RecordingHandler(HttpStatusCode.OK,
            "{\"data\":{\"found\":true,\"Anamnézis\":\"fejfájás\",\"Vélemény és Javaslat\":\"pihenés\"},\"inputTokenCount\":3,\"success\":true}");

        var answer = await handler.Admin().AskMedAssistAsync(new AIAssistantRequest { UserMessage = "fáj a fejem", Language = ELanguage.Hungarian });

        Assert.Equal("POST /AskMedAssist", handler.Calls[0]);
        // The language enum is sent as its number: Hungarian appears as 2, not as a name.
        Assert.Contains("\"language\":2", handler.Bodies[0]);
        Assert.Equal(("fejfájás", "pihenés", 3), (answer!.Data.Anamnezis, answer.Data.VelemenyEsJavaslat, answer.InputTokenCount));
        // A 502 gives null, even for a request with every field left unset.
        Assert.Null(await new RecordingHandler(HttpStatusCode.BadGateway).Admin().AskMedAssistAsync(new AIAssistantRequest()));
    }

    [Fact]
    public async Task AskCustomPromptAsync_PutsUnknownPropertiesIntoSections()
    {
        // "found" and "notes" map to their own properties, and every other key of data lands in
        // Sections as a JsonElement.
        var handler = new RecordingHandler(HttpStatusCode.OK,
            "{\"data\":{\"found\":true,\"notes\":\"n\",\"Összefoglaló\":\"rövid\"},\"success\":true}");

        var answer = await handler.Admin().AskCustomPromptAsync(new CustomPromptRequest { PromptId = Guid.NewGuid(), UserMessage = "m" });

        Assert.Equal("POST /AskCustomPrompt", handler.Calls[0]);
        Assert.Equal("rövid", Assert.Single(answer!.Data.Sections, s => s.Key == "Összefoglaló").Value.GetString());
        Assert.Equal("n", answer.Data.Notes);
        // Properties that are mapped are not repeated in Sections.
        Assert.DoesNotContain(answer.Data.Sections, s => s.Key is "notes" or "found");
    }

    [Fact]
    public async Task PromptCalls_ReachTheirRoutesWithTheirMethods()
    {
        Guid promptId = Guid.NewGuid(), userId = Guid.NewGuid();
        // Each GET receives a one-item array whose object carries every field the different list
        // models read. The other methods receive the prompt id as a JSON string, which
        // CreatePromptAsync parses; the calls that return a bool rely only on the status.
        var handler = new RecordingHandler(r => RecordingHandler.Reply(HttpStatusCode.OK, r.Method == HttpMethod.Get
            ? $"[{{\"id\":\"{promptId}\",\"name\":\"p\",\"text\":\"t\",\"userId\":\"{userId}\",\"email\":\"a@b.hu\"}}]"
            : $"\"{promptId}\""));
        var service = handler.Admin();

        Assert.Equal(promptId, await service.CreatePromptAsync(new CreatePromptClientRequest { Name = "p", Text = "t" }));
        Assert.True(await service.UpdatePromptAsync(new UpdatePromptClientRequest { Id = promptId, Name = "p2", Text = "t2" }));
        Assert.True(await service.AddPromptToUserAsync(new AddPromptClientRequest { PromptId = promptId, UserId = userId }));
        Assert.Equal("p", Assert.Single(await service.GetPromptNameListAsync(userId)).Name);
        Assert.Equal("t", Assert.Single(await service.GetAllPromptsAsync()).Text);
        Assert.Equal(userId, Assert.Single(await service.GetPromptUsersAsync(promptId)).UserId);
        Assert.Equal("a@b.hu", Assert.Single(await service.GetMedAssistUsersAsync()).Email);
        Assert.True(await service.RemovePromptFromUserAsync(promptId, userId));
        Assert.True(await service.DeletePromptAsync(promptId));

        // Calls keeps the order of the requests. The ids go into the paths, and the remove route
        // puts promptId before userId.
        Assert.Equal([
            "POST /Api/Prompt/CreatePrompt", "POST /Api/Prompt/UpdatePrompt", "POST /Api/Prompt/AddPrompt",
            $"GET /Api/Prompt/{userId}/GetPromptNameList", "GET /Api/Prompt/GetAllPrompts",
            $"GET /Api/Prompt/{promptId}/GetPromptUsers", "GET /Api/Prompt/GetMedAssistUsers",
            $"DELETE /Api/Prompt/{promptId}/{userId}/RemovePrompt", $"DELETE /Api/Prompt/{promptId}/DeletePrompt"], handler.Calls);
        // Bodies[1] and Bodies[2] belong to the second and third calls, UpdatePrompt and
        // AddPrompt. They show camelCase names and Guids written as plain strings.
        Assert.Equal($"{{\"id\":\"{promptId}\",\"name\":\"p2\",\"text\":\"t2\"}}", handler.Bodies[1]);
        Assert.Equal($"{{\"promptId\":\"{promptId}\",\"userId\":\"{userId}\"}}", handler.Bodies[2]);
    }

    [Fact]
    public async Task PromptCalls_FailureGivesEmptyFalseOrEmptyGuid()
    {
        // Every call gets a 404, and none of them throws.
        var service = new RecordingHandler(HttpStatusCode.NotFound).Admin();

        Assert.Equal(Guid.Empty, await service.CreatePromptAsync(new CreatePromptClientRequest()));
        Assert.False(await service.UpdatePromptAsync(new UpdatePromptClientRequest()));
        Assert.False(await service.AddPromptToUserAsync(new AddPromptClientRequest()));
        Assert.False(await service.RemovePromptFromUserAsync(Guid.NewGuid(), Guid.NewGuid()));
        Assert.False(await service.DeletePromptAsync(Guid.NewGuid()));
        Assert.Empty(await service.GetPromptNameListAsync(Guid.NewGuid()));
        Assert.Empty(await service.GetAllPromptsAsync());
        Assert.Empty(await service.GetPromptUsersAsync(Guid.NewGuid()));
        Assert.Empty(await service.GetMedAssistUsersAsync());
        Assert.Null(await service.AskCustomPromptAsync(new CustomPromptRequest()));
    }
}
