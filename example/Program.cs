// The library's short example: drives AIAdminService and AIClientService once through their main
// calls against the backend at the given base URL (e.g. the stand-in in stubs/BackendStub).
// Usage: dotnet run --project example -- <base URL> <API key>
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Logging;
using SelmeNex.Shared.ApiConnectors.Clients.Implementation;
using SelmeNex.Shared.ApiConnectors.DelegatingHandlers;
using SelmeNex.Shared.ApiConnectors.Helpers;
using SelmeNex.Shared.ApiConnectors.Requests.Manager;
using SelmeNex.Shared.ApiConnectors.Services.Implementation;
using SelmeNex.Shared.ApiConnectors.Settings;
using SelmeNex.Shared.Enums;
using SelmeNex.Shared.Enums.Extensions;
using Client = SelmeNex.Shared.ApiConnectors.Requests.Client;

// Missing arguments come through as null from ElementAtOrDefault, so the checks that
// TryValidateObject runs on the options decide whether the run goes on. The same options object
// then feeds both clients below.
var options = new AIManagerApiOptions { BaseUrl = args.ElementAtOrDefault(0), ApiKey = args.ElementAtOrDefault(1) };
var errors = new List<ValidationResult>();
// With validateAllProperties set to true, every validation attribute on every property is checked,
// not only Required. Each failure is printed before the usage line, and the process exits with
// code 1.
if (!Validator.TryValidateObject(options, new ValidationContext(options), errors, validateAllProperties: true))
{
    foreach (var error in errors)
        Console.Error.WriteLine(error.ErrorMessage);
    Console.Error.WriteLine("Használat: dotnet run --project example -- <base URL> <API key>");
    return 1;
}

// The factory is disposed when the top-level program ends. Each service gets its own typed logger
// from it.
using var loggerFactory = LoggerFactory.Create(builder => builder.AddSimpleConsole(o => o.SingleLine = true));
// The code is computed once. Every request's Accept-Language header uses it, and RunSttAsync gets
// it again further down.
var language = ELanguage.Hungarian.GetCode();

// Each call builds a new HttpClient, so the manager and client APIs do not share one. A
// DelegatingHandler throws when it sends without an InnerHandler, so the HttpClientHandler has to
// be set here.
HttpClient NewHttpClient() => new(new AcceptLanguageHeaderHandler(language) { InnerHandler = new HttpClientHandler() })
{
    BaseAddress = new Uri(options.BaseUrl!)
};

var managerClient = new AIManagerApiClient(NewHttpClient());
// The licence key goes on each client separately, before either service makes its first call.
managerClient.SetLicenceKey(options.ApiKey!);
var admin = new AIAdminService(managerClient, loggerFactory.CreateLogger<AIAdminService>());

var apiClient = new AIClientApiClient(NewHttpClient());
apiClient.SetLicenceKey(options.ApiKey!);
var client = new AIClientService(apiClient, loggerFactory.CreateLogger<AIClientService>());

const string email = "orvos@rendelo.example", password = "Jelszo-123", message = "Két napja lázas, köhög.";

// Admin side: onboarding, login, ids, prompts, the assistant, speech-to-text, subscription, usage
var refusal = await admin.CreateMedAssistUserAsync(new CreateMedAssistUserRequest
{
    User = new CreateUserRequest { Email = email, Password = password },
    Company = new CreateCompanyRequest { ShortName = "Rendelő Kft.", TaxNumber = "12345678-1-42" }
});
// A null result means the onboarding succeeded; anything else is the problem details, turned into
// text. A refusal, such as an email already taken on a rerun, does not stop the run: the login
// below decides that.
Console.WriteLine(refusal is null ? $"Onboarding sikeres: {email}" : $"Onboarding elutasítva:\n{ErrorMessage.BuildErrorMessage(refusal)}");

var login = await admin.LoginAsync(new LoginRequest { Email = email, Password = password });
// A failed status gives an empty response rather than null, as the client tests show, so only an
// empty token counts as a failed login. It ends the run with code 1.
if (string.IsNullOrEmpty(login?.AccessToken?.Token))
{
    Console.Error.WriteLine("A bejelentkezés sikertelen.");
    return 1;
}
// The admin calls that follow, from the two id lookups onward, all run with this token set.
admin.SetAccessToken(login.AccessToken.Token);
Console.WriteLine($"Bejelentkezve, a token lejár: {login.AccessToken.ExpiryAt:u}");

// Both ids come back as Guid.Empty on failure. They are printed and used without a check.
var clientId = await admin.GetClientIdAsync();
var userId = await admin.GetCurrentUserIdAsync();
Console.WriteLine($"ClientId: {clientId}, UserId: {userId}");

// On failure CreatePromptAsync gives Guid.Empty, and adding that id to the user then yields false
// in the printed line.
var promptId = await admin.CreatePromptAsync(new CreatePromptClientRequest { Name = "Összefoglaló", Text = "Foglald össze röviden." });
Console.WriteLine($"Prompt létrehozva: {promptId}, felhasználóhoz adva: {await admin.AddPromptToUserAsync(new AddPromptClientRequest { PromptId = promptId, UserId = userId })}");

var names = await admin.GetPromptNameListAsync(userId);
Console.WriteLine($"A felhasználó promptjai: {string.Join(", ", names.Select(n => n.Name))}");

// When the answer is null, the empty collection expression makes the loop print nothing instead of
// throwing.
var custom = await admin.AskCustomPromptAsync(new CustomPromptRequest { PromptId = promptId, UserMessage = message, Language = ELanguage.Hungarian });
foreach (var section in custom?.Data.Sections ?? [])
    Console.WriteLine($"Egyedi prompt, {section.Key}: {section.Value}");

var answer = await admin.AskMedAssistAsync(new AIAssistantRequest { UserMessage = message, Language = ELanguage.Hungarian });
// The counts print as input/output, for example "3/5". When the answer is null, both sides and the
// section come out empty.
Console.WriteLine($"Asszisztens, Anamnézis: {answer?.Data.Anamnezis} (tokenek: {answer?.InputTokenCount}/{answer?.OutputTokenCount})");

// These six bytes only make the array non-empty: for an empty array RunSttAsync returns null and
// sends nothing.
Console.WriteLine($"STT: {await admin.RunSttAsync([0x52, 0x49, 0x46, 0x46, 0x00, 0x01], language)}");

var feature = EFeature.SpeechToText;
// The feature travels as its enum name, so the check and the usage record below both send
// "SpeechToText".
Console.WriteLine($"{feature} engedélyezett: {await admin.CheckIfFeatureIsAllowedAsync(new CheckIfFeatureIsAllowedRequest { ClientId = clientId, Feature = feature.ToString() })}");
var unit = feature.GetAllowedUnit();
// The amount of 6 is written both into the request and into the message text, so the two must be
// changed together. The unit is the feature's allowed unit, sent as a string.
Console.WriteLine($"Használat rögzítve (6 {unit}): {await admin.CreateUsageAsync(new CreateUsageRequest { Feature = feature.ToString(), Amount = 6, Unit = $"{unit}" })}");

// Client side: create a user, log in, read the current user
const string clientEmail = "beteg@rendelo.example";
// The Client alias is needed because Requests.Client and Requests.Manager both define
// CreateUserRequest and LoginRequest. A null result means the user was not created.
var created = await client.CreateUserAsync(new Client.CreateUserRequest { Email = clientEmail, Password = password });
Console.WriteLine(created is null ? $"Felhasználó nem jött létre: {clientEmail}" : $"Felhasználó létrehozva: {created.Id}");

var clientLogin = await client.LoginAsync(new Client.LoginRequest { EmailOrTelephone = clientEmail, Password = password });
// Nothing is checked here. If the login failed, the token may be null, and GetCurrentUserAsync can
// then give null, which the ?. reads below print as empty values.
client.SetAccessToken(clientLogin?.AccessToken?.Token);
var current = await client.GetCurrentUserAsync();
Console.WriteLine($"Aktuális felhasználó: {current?.Email} ({current?.Id}), állapot: {current?.State}");
// Reaching this line means both sides ran, so the exit code is 0.
return 0;
