// Stand-in for the backend that the SelmeNex.Shared.ApiConnectors services call (client API,
// manager API and AI endpoints). It is not the real backend: its data lives in memory, the AI
// answers are plain echoes, the subscription check always answers false (unpaid) and face
// detection is not rebuilt. The X-Api-Key header is not judged.
using System.Text.Json;
using SelmeNex.Shared.ApiConnectors.Requests.Manager;
using SelmeNex.Shared.ApiConnectors.Response.Manager;
using SelmeNex.Shared.Enums;
using ClientRequests = SelmeNex.Shared.ApiConnectors.Requests.Client;
using ClientResponses = SelmeNex.Shared.ApiConnectors.Response.Client;

var app = WebApplication.Create(args);

var gate = new object();
var users = new Dictionary<Guid, User>();
var companies = new Dictionary<Guid, CreateCompanyRequest>();
var tokens = new Dictionary<string, Guid>();
var prompts = new Dictionary<Guid, Prompt>();
var usages = new List<CreateUsageRequest>();

IResult Locked(Func<IResult> handle) { lock (gate) return handle(); }

User? FindByEmail(string? email) =>
    users.Values.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));

User? Bearer(HttpRequest request)
{
    var header = request.Headers.Authorization.ToString();
    return header.StartsWith("Bearer ") && tokens.TryGetValue(header["Bearer ".Length..], out var id) ? users[id] : null;
}

User Add(string email, string password, Guid? companyId)
{
    var user = new User(Guid.NewGuid(), email, password, companyId);
    users[user.Id] = user;
    return user;
}

LoginResponse Tokens(User user)
{
    var access = Guid.NewGuid().ToString("N");
    tokens[access] = user.Id;
    return new LoginResponse
    {
        AccessToken = new TokenResponse { Token = access, ExpiryAt = DateTime.UtcNow.AddHours(1) },
        RefreshToken = new TokenResponse { Token = Guid.NewGuid().ToString("N"), ExpiryAt = DateTime.UtcNow.AddDays(7) }
    };
}

IResult Problem(string field, string message) => Results.ValidationProblem(new Dictionary<string, string[]> { [field] = [message] });

static int Words(string? text) => text?.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries).Length ?? 0;

// Users and logins
app.MapPost("/Api/User/CreateUser", (ClientRequests.CreateUserRequest r) => Locked(() =>
    string.IsNullOrWhiteSpace(r.Email) || FindByEmail(r.Email) is not null
        ? Results.BadRequest("Az email cím üres vagy már foglalt.")
        : Results.Ok(new ClientResponses.CreateUserResponse { Id = Add(r.Email, r.Password, null).Id })));

app.MapPost("/Api/User/Login", (LoginBody r) => Locked(() =>
    FindByEmail(r.Email ?? r.EmailOrTelephone) is { } user && user.Password == r.Password
        ? Results.Ok(Tokens(user)) : Results.Unauthorized()));

app.MapPost("/Api/User/LoginWithFaceDetection", (FaceLoginBody r) => Locked(() =>
    users.TryGetValue(r.UserId, out var user) ? Results.Ok(Tokens(user)) : Results.Unauthorized()));

app.MapPost("/Api/User/ForgotPassword", (ClientRequests.ForgotPasswordRequest r) => Locked(() =>
    FindByEmail(r.EmailOrTelephone) is null ? Results.NotFound() : Results.Ok()));

app.MapGet("/Api/User/GetCurrentUser", (HttpRequest request) => Locked(() =>
    Bearer(request) is { } user
        ? Results.Ok(new ClientResponses.CurrentUserResponse { Id = user.Id, Email = user.Email, State = user.State })
        : Results.Unauthorized()));

app.MapGet("/Api/User/GetUserList", () => Locked(() =>
    Results.Ok(users.Keys.Select(id => new ClientResponses.UserResponse { Id = id }).ToList())));

app.MapGet("/Api/Customer/GetCustomerList", () => Locked(() =>
    Results.Ok(companies.Keys.Select(id => new ClientResponses.CustomerResponse { Id = id }).ToList())));

// Usage and subscription
app.MapPost("/Api/Usage/CreateUsage", (CreateUsageRequest r) => Locked(() =>
{
    if (!Enum.GetNames<EFeature>().Contains(r.Feature))
        return Results.BadRequest($"Ismeretlen funkció: {r.Feature}");
    usages.Add(r);
    return Results.Ok();
}));

app.MapPost("/Api/SubscriptionPlan/CheckIfFeatureIsAllowed", (CheckIfFeatureIsAllowedRequest r) => Results.Ok(false));

// Onboarding
app.MapPost("/Api/Onboarding/CreateMedAssistUser", (CreateMedAssistUserRequest r) => Locked(() =>
{
    var errors = new Dictionary<string, string[]>();
    if (string.IsNullOrWhiteSpace(r.User?.Email))
        errors["User.Email"] = ["Az email cím megadása kötelező."];
    else if (FindByEmail(r.User.Email) is not null)
        errors["User.Email"] = [$"A(z) {r.User.Email} email cím már foglalt."];
    if (string.IsNullOrWhiteSpace(r.Company?.ShortName))
        errors["Company.ShortName"] = ["A cég rövid nevének megadása kötelező."];
    if (string.IsNullOrWhiteSpace(r.Company?.TaxNumber))
        errors["Company.TaxNumber"] = ["Az adószám megadása kötelező."];
    if (errors.Count > 0)
        return Results.ValidationProblem(errors);

    var companyId = Guid.NewGuid();
    companies[companyId] = r.Company!;
    var user = Add(r.User!.Email, r.User.Password, companyId);
    return Results.Ok(new MedAssistUserResponse { Id = user.Id, Email = user.Email });
}));

app.MapPost("/Api/Onboarding/ForgotMedAssistPassword", (ForgotPasswordRequest r) => Locked(() =>
    FindByEmail(r.Email) is null ? Problem("Email", "Nincs felhasználó ezzel az email címmel.") : Results.Ok()));

app.MapGet("/Api/Onboarding/GetClientId", (HttpRequest request) => Locked(() => Bearer(request) switch
{
    null => Results.Unauthorized(),
    { CompanyId: { } companyId } => Results.Json(companyId.ToString()),
    _ => Results.NotFound()
}));

app.MapGet("/Api/Onboarding/GetCurrentUserId", (HttpRequest request) => Locked(() =>
    Bearer(request) is { } user ? Results.Text(user.Id.ToString()) : Results.Unauthorized()));

// Prompts, kept with their users
app.MapGet("/Api/Prompt/GetAllPrompts", () => Locked(() =>
    Results.Ok(prompts.Values.Select(p => new PromptResponse { Id = p.Id, Name = p.Name, Text = p.Text }).ToList())));

app.MapPost("/Api/Prompt/CreatePrompt", (CreatePromptClientRequest r) => Locked(() =>
{
    var prompt = new Prompt { Id = Guid.NewGuid(), Name = r.Name, Text = r.Text };
    prompts[prompt.Id] = prompt;
    return Results.Ok(prompt.Id);
}));

app.MapPost("/Api/Prompt/UpdatePrompt", (UpdatePromptClientRequest r) => Locked(() =>
{
    if (!prompts.TryGetValue(r.Id, out var prompt))
        return Results.NotFound();
    (prompt.Name, prompt.Text) = (r.Name, r.Text);
    return Results.Ok();
}));

app.MapDelete("/Api/Prompt/{promptId:guid}/DeletePrompt", (Guid promptId) => Locked(() =>
    prompts.Remove(promptId) ? Results.Ok() : Results.NotFound()));

app.MapPost("/Api/Prompt/AddPrompt", (AddPromptClientRequest r) => Locked(() =>
{
    if (!prompts.TryGetValue(r.PromptId, out var prompt) || !users.ContainsKey(r.UserId))
        return Results.NotFound();
    prompt.Users.Add(r.UserId);
    return Results.Ok();
}));

app.MapDelete("/Api/Prompt/{promptId:guid}/{userId:guid}/RemovePrompt", (Guid promptId, Guid userId) => Locked(() =>
    prompts.TryGetValue(promptId, out var prompt) && prompt.Users.Remove(userId) ? Results.Ok() : Results.NotFound()));

app.MapGet("/Api/Prompt/{promptId:guid}/GetPromptUsers", (Guid promptId) => Locked(() =>
    prompts.TryGetValue(promptId, out var prompt)
        ? Results.Ok(prompt.Users.Select(id => new PromptUserResponse { UserId = id, Email = users[id].Email }).ToList())
        : Results.NotFound()));

app.MapGet("/Api/Prompt/{userId:guid}/GetPromptNameList", (Guid userId) => Locked(() =>
    users.ContainsKey(userId)
        ? Results.Ok(prompts.Values.Where(p => p.Users.Contains(userId))
            .Select(p => new PromptNameResponse { Id = p.Id, Name = p.Name }).ToList())
        : Results.NotFound()));

app.MapGet("/Api/Prompt/GetMedAssistUsers", () => Locked(() =>
    Results.Ok(users.Values.Where(u => u.CompanyId is not null)
        .Select(u => new MedAssistUserResponse { Id = u.Id, Email = u.Email }).ToList())));

// AI: plain stand-ins, no model behind them
app.MapPost("/RunStt", async (HttpRequest request) =>
{
    using var audio = new MemoryStream();
    await request.Body.CopyToAsync(audio);
    return Results.Text($"STT stand-in: {audio.Length} bájt hang érkezett, Accept-Language: {request.Headers.AcceptLanguage}");
});

app.MapPost("/AskMedAssist", (AIAssistantRequest r) => Results.Ok(new AIMedAssistantAnswer
{
    Data = new AIMedAssistantData { Found = true, Anamnezis = r.UserMessage },
    InputTokenCount = Words(r.UserMessage),
    OutputTokenCount = Words(r.UserMessage),
    Success = true
}));

app.MapPost("/AskCustomPrompt", (CustomPromptRequest r) => Locked(() =>
    prompts.TryGetValue(r.PromptId, out var prompt)
        ? Results.Ok(new AICustomPromptAnswer
        {
            Data = new AICustomPromptData
            {
                Found = true,
                Sections = { [prompt.Name] = JsonSerializer.SerializeToElement(r.UserMessage) }
            },
            InputTokenCount = Words(r.UserMessage),
            OutputTokenCount = Words(r.UserMessage),
            Success = true
        })
        : Results.NotFound()));

app.Run();

sealed record User(Guid Id, string Email, string Password, Guid? CompanyId)
{
    public EUserState State { get; init; } = EUserState.Registered;
}

sealed class Prompt
{
    public Guid Id { get; init; }
    public string Name { get; set; } = default!;
    public string Text { get; set; } = default!;
    public HashSet<Guid> Users { get; } = [];
}

sealed record LoginBody(string? Email, string? EmailOrTelephone, string? Password);

sealed record FaceLoginBody(Guid UserId);
