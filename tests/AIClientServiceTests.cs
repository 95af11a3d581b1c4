/*
 * Checks AIClientService the same way: a RecordingHandler supplies a canned status and body, the
 * service comes from its Client(), and each test asserts the parsed result together with the
 * recorded method, route and JSON body. Failed statuses give an empty login response, false, null
 * or an empty list rather than an exception.
 */
using System.Net;
using SelmeNex.Shared.ApiConnectors.Requests.Client;
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.Tests;

public class AIClientServiceTests
{
    /// <summary>
    /// The two expiry dates differ, so the assertion on the refresh token's date proves it is read
    /// from its own object.
    /// </summary>
    private const string Tokens =
        "{\"accessToken\":{\"token\":\"acc\",\"expiryAt\":\"2030-01-01T00:00:00\"},\"refreshToken\":{\"token\":\"ref\",\"expiryAt\":\"2030-02-01T00:00:00\"}}";

    [Fact]
    public async Task LoginAsync_ReadsTokens_FailedStatusGivesEmptyResponse()
    {
        var handler = new RecordingHandler(HttpStatusCode.OK, Tokens);
        var login = await handler.Client().LoginAsync(new LoginRequest { EmailOrTelephone = "a@b.hu", Password = "p" });

        Assert.Equal("POST /Api/User/Login", handler.Calls[0]);
        Assert.Contains("\"emailOrTelephone\":\"a@b.hu\"", handler.Bodies[0]);
        Assert.Equal("acc", login!.AccessToken.Token);
        // An expiryAt without a zone parses to a DateTime with exactly those date parts.
        Assert.Equal(new DateTime(2030, 2, 1), login.RefreshToken.ExpiryAt);

        var failed = await new RecordingHandler(HttpStatusCode.Unauthorized).Client()
            .LoginAsync(new LoginRequest { EmailOrTelephone = "a@b.hu", Password = "x" });
        // On a 401 the response is not null, but its AccessToken is. Callers must therefore check
        // the token, as the example does.
        Assert.NotNull(failed);
        Assert.Null(failed.AccessToken);
    }

    [Fact]
    public async Task LoginWithFaceDetectionAsync_SendsOnlyUserId()
    {
        var userId = Guid.NewGuid();
        var handler = new RecordingHandler(HttpStatusCode.OK, Tokens);

        var login = await handler.Client().LoginWithFaceDetectionAsync(userId);

        Assert.Equal("POST /Api/User/LoginWithFaceDetection", handler.Calls[0]);
        // The body holds only the userId, in camelCase.
        Assert.Equal($"{{\"userId\":\"{userId}\"}}", handler.Bodies[0]);
        Assert.Equal("acc", login!.AccessToken.Token);
    }

    [Fact]
    public async Task ForgotPasswordAsync_FollowsStatus()
    {
        var handler = new RecordingHandler();
        Assert.True(await handler.Client().ForgotPasswordAsync(new ForgotPasswordRequest { EmailOrTelephone = "a@b.hu" }));
        Assert.Equal("POST /Api/User/ForgotPassword", handler.Calls[0]);
        Assert.False(await new RecordingHandler(HttpStatusCode.NotFound).Client()
            .ForgotPasswordAsync(new ForgotPasswordRequest { EmailOrTelephone = "x@b.hu" }));
    }

    [Fact]
    public async Task CreateUserAsync_ReadsId_FailureGivesNull()
    {
        var id = Guid.NewGuid();
        var handler = new RecordingHandler(HttpStatusCode.OK, $"{{\"id\":\"{id}\"}}");
        var request = new CreateUserRequest { Email = "a@b.hu", Password = "p" };

        Assert.Equal(id, (await handler.Client().CreateUserAsync(request))!.Id);
        Assert.Equal("POST /Api/User/CreateUser", handler.Calls[0]);
        Assert.Equal("{\"email\":\"a@b.hu\",\"password\":\"p\"}", handler.Bodies[0]);
        // A 400 with the body "taken" gives null; the body is not surfaced.
        Assert.Null(await new RecordingHandler(HttpStatusCode.BadRequest, "taken").Client().CreateUserAsync(request));
    }

    [Fact]
    public async Task GetCurrentUserAsync_ReadsUser()
    {
        var id = Guid.NewGuid();
        // The state arrives as the number 2 and reads as EUserState.Active, so the enum is read
        // from its numeric value.
        var handler = new RecordingHandler(HttpStatusCode.OK, $"{{\"id\":\"{id}\",\"email\":\"a@b.hu\",\"state\":2}}");

        var user = await handler.Client().GetCurrentUserAsync();

        Assert.Equal("GET /Api/User/GetCurrentUser", handler.Calls[0]);
        Assert.Equal((id, "a@b.hu", EUserState.Active), (user!.Id, user.Email, user.State));
        Assert.Null(await new RecordingHandler(HttpStatusCode.Unauthorized).Client().GetCurrentUserAsync());
    }

    [Fact]
    public async Task ListCalls_ReadIds_FailureGivesEmptyList()
    {
        var id = Guid.NewGuid();
        var handler = new RecordingHandler(HttpStatusCode.OK, $"[{{\"id\":\"{id}\"}}]");
        var service = handler.Client();

        Assert.Equal(id, Assert.Single(await service.GetUserListAsync()).Id);
        Assert.Equal(id, Assert.Single(await service.GetCustomerListAsync()).Id);
        // Both list calls go through the same handler, so Calls records them in order.
        Assert.Equal(["GET /Api/User/GetUserList", "GET /Api/Customer/GetCustomerList"], handler.Calls);

        var failing = new RecordingHandler(HttpStatusCode.InternalServerError).Client();
        Assert.Empty(await failing.GetUserListAsync());
        Assert.Empty(await failing.GetCustomerListAsync());
    }

    [Fact]
    public async Task CreateUsageAsync_PostsUsageAndFollowsStatus()
    {
        var handler = new RecordingHandler();
        var service = handler.Client();
        // Once set, the token goes out as a Bearer Authorization header on the later requests.
        service.SetAccessToken("tok");

        Assert.True(await service.CreateUsageAsync(new CreateUsageRequest { Feature = "MedAssist", Amount = 1, Unit = "Piece" }));
        Assert.Equal("POST /Api/Usage/CreateUsage", handler.Calls[0]);
        // Here Unit is set, so "unit" appears in the body. In the admin test it is unset and left
        // out.
        Assert.Equal("{\"feature\":\"MedAssist\",\"amount\":1,\"unit\":\"Piece\"}", handler.Bodies[0]);
        Assert.Equal("Bearer tok", handler.Requests[0].Headers.Authorization!.ToString());
        Assert.False(await new RecordingHandler(HttpStatusCode.BadRequest).Client()
            .CreateUsageAsync(new CreateUsageRequest { Feature = "Nope" }));
    }
}
