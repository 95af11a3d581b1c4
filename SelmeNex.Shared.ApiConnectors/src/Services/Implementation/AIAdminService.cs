/*
 * Wraps the AI management HTTP API behind one service: each public method logs the call, sends one
 * request through the injected client to a relative path, and turns the HTTP response into a plain
 * result instead of throwing on error statuses. Failures come back as values: false, null,
 * Guid.Empty, an empty list or an empty LoginResponse. The two onboarding calls return a
 * ValidationProblemDetailsDto, built either from a 400 body or from the status line. The only
 * state is the injected client and logger, and SetAccessToken hands its token to the same client
 * object that every request method uses. JSON endpoints go through PostAsync, GetAsync or
 * DeleteAsync, while the STT and assistant endpoints use PostRawAsync with prebuilt content and a
 * language value, and every response is disposed by using before the method returns.
 */
using Microsoft.Extensions.Logging;
using SelmeNex.Shared.ApiConnectors.Clients.Interfaces;
using SelmeNex.Shared.ApiConnectors.Requests.Manager;
using SelmeNex.Shared.ApiConnectors.Response.Manager;
using SelmeNex.Shared.ApiConnectors.Services.Interfaces;
using SelmeNex.Shared.Enums;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

/// <summary>
/// Az AI-hoz kapcsolódó adminisztrációs kérések feldolgozását végző szolgáltatás.
/// Az <see cref="IAIAdminService"/> interfészt valósítja meg, és kizárólag az <see cref="IAIManagerApiClient"/>
/// meghívására épít (API-specifikus metódusok helyett általános HTTP hívások használatával).
/// </summary>
namespace SelmeNex.Shared.ApiConnectors.Services.Implementation
{
    /// <summary>
    /// Az AI adminisztrációs kérések feldolgozását végző szolgáltatás.
    /// </summary>
    public sealed class AIAdminService : IAIAdminService
    {
        // A hívások lebonyolításához használt AI kliens (HTTP + token)
        private readonly IAIManagerApiClient _client;

        // Naplózás egységes kezelése (információ/figyelmeztetés/hiba)
        private readonly ILogger<AIAdminService> _logger;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="client">AI kliens</param>
        /// <param name="logger">Naplózó példány</param>
        public AIAdminService(IAIManagerApiClient client, ILogger<AIAdminService> logger)
        {
            // Both dependencies are stored as given, with no null checks; every method below sends
            // through this single client object, including SetAccessToken.
            _client = client;
            _logger = logger;
        }

        /// <summary>
        /// Bearer token beállítása a klienshez. Ezután az AI API felé már engedélyezett hívások végezhetők.
        /// </summary>
        /// <param name="token">Access token</param>
        /// <returns>void</returns>
        public void SetAccessToken(string token)
        {
            // The token is not checked here; an empty or null value is passed on unchanged, and
            // what it does depends on the client.
            _client.SetAccessToken(token);
        }

        /// <summary>
        /// Funkcióhasználat rögzítése (AI API: POST /Api/Usage/CreateUsage).
        /// </summary>
        /// <param name="request">CreateUsageRequest</param>
        /// <param name="ct">Megszakítási token</param>
        /// <returns>Igaz érték, ha a rögzítés sikeres</returns>
        public async Task<bool> CreateUsageAsync(CreateUsageRequest request, CancellationToken ct = default)
        {
            // The request is dereferenced directly, so a null request throws
            // NullReferenceException here, before any HTTP call is made.
            _logger.LogInformation(
                "AIAdminService: Használat rögzítése, Feature: {Feature}, Amount: {Amount}, Unit: {Unit}",
                request.Feature, request.Amount, request.Unit
            );

            // Only the status code decides the result; the response body is never read in this
            // method, so a success status with any body counts as recorded.
            using var response = await _client.PostAsync("/Api/Usage/CreateUsage", request, ct);

            if (!response.IsSuccessStatusCode)
            {
                _logger.LogWarning(
                    "AIAdminService: Használat rögzítése sikertelen, Feature: {Feature}, Amount: {Amount}, Unit: {Unit}, StatusCode: {StatusCode}",
                    request.Feature, request.Amount, request.Unit, response.StatusCode
                );
                // The status code is logged but the body is dropped, so the caller only learns
                // that the usage was not recorded, not why.
                return false;
            }

            _logger.LogInformation(
                "AIAdminService: Használat rögzítése sikeres, Feature: {Feature}, Amount: {Amount}, Unit: {Unit}",
                request.Feature, request.Amount, request.Unit
            );

            return true;
        }

        /// <summary>
        /// Ellenőrzi, hogy az ügyfél előfizetése engedélyezi-e a megadott funkciót.
        /// </summary>
        /// <param name="request">CheckIfFeatureIsAllowedRequest</param>
        /// <param name="ct">Megszakítási token</param>
        /// <returns>Igaz érték, ha a funkció engedélyezett</returns>
        public async Task<bool> CheckIfFeatureIsAllowedAsync(CheckIfFeatureIsAllowedRequest request, CancellationToken ct = default)
        {
            // As in CreateUsageAsync, request is dereferenced without null-conditionals, so a null
            // request throws before the call.
            _logger.LogInformation(
                "AIAdminService: Funkció engedélyezésének ellenőrzése, ClientId: {ClientId}, Feature: {Feature}",
                request.ClientId, request.Feature
            );

            // Funkció-engedélyezés ellenőrzésének kérése
            using var response = await _client.PostAsync("/Api/SubscriptionPlan/CheckIfFeatureIsAllowed", request, ct);

            // A failed call and an explicit not-allowed answer both come back as false, so the
            // return value alone cannot tell them apart.
            if (!response.IsSuccessStatusCode)
            {
                _logger.LogWarning(
                    "AIAdminService: CheckIfFeatureIsAllowed sikertelen. ClientId: {ClientId}, Feature: {Feature}, StatusCode: {StatusCode}",
                    request.ClientId, request.Feature,
                    response.StatusCode
                );
                return false;
            }

            // The body must be a bare JSON boolean such as true or false; a quoted string, an
            // object or an empty body makes ReadFromJsonAsync throw, and the catch below turns
            // that into false.
            try
            {
                // API válasz kiolvasása boolean értékként
                var allowed = await response.Content.ReadFromJsonAsync<bool>(cancellationToken: ct);
                _logger.LogInformation("AIAdminService: CheckIfFeatureIsAllowed eredmény: {Allowed}", allowed);
                return allowed;
            }
            catch (Exception ex)
            {
                // The broad catch also covers OperationCanceledException raised while reading the
                // body, so cancellation at this point yields false. Cancellation during the
                // PostAsync call above still propagates to the caller.
                _logger.LogError(ex,
                    "AIAdminService: Hiba történt a CheckIfFeatureIsAllowed válasz feldolgozása során. ClientId: {ClientId}, Feature: {Feature}",
                    request.ClientId, request.Feature);

                return false;
            }
        }

        /// <summary>
        /// MedAssist felhasználó létrehozása (AI API: POST /Api/Onboarding/CreateMedAssistUser).
        /// </summary>
        /// <param name="request">CreateMedAssistUserRequest</param>
        /// <param name="ct">Megszakítási token</param>
        /// <returns>Null, ha sikeres; egyébként validációs hiba DTO</returns>
        public async Task<ValidationProblemDetailsDto?> CreateMedAssistUserAsync(CreateMedAssistUserRequest request, CancellationToken ct = default)
        {
            // Every access to request uses null-conditionals, so a null request or a missing User
            // or Company only logs null values and is still forwarded to PostAsync.
            _logger.LogInformation(
                "AIAdminService: CreateMedAssistUser indítás. UserEmail: {UserEmail}, CompanyShort: {CompanyShort}, CompanyTax: {CompanyTax}",
                request?.User?.Email, request?.Company?.ShortName, request?.Company?.TaxNumber
            );

            // The return convention differs from the bool methods: null means success, and any
            // non-null DTO means the call failed.
            using var response = await _client.PostAsync("/Api/Onboarding/CreateMedAssistUser", request, ct);

            if (response.IsSuccessStatusCode)
            {
                _logger.LogInformation("AIAdminService: CreateMedAssistUser sikeres. UserEmail: {UserEmail}", request?.User?.Email);
                return null; // Nincs validációs hiba
            }

            // The body is read as text once and reused both for the warning log and for the parse
            // attempt below.
            var raw = await response.Content.ReadAsStringAsync(ct);

            // The raw body is logged in full, with no truncation.
            _logger.LogWarning(
                "AIAdminService: CreateMedAssistUser sikertelen. UserEmail: {UserEmail}, StatusCode: {StatusCode}, Body: {Body}",
                request?.User?.Email, response.StatusCode, raw
            );

            // Only a 400 response is read as a ProblemDetails JSON body; any other failure status,
            // and a 400 whose body is empty, non-JSON or "null", is wrapped into a synthetic DTO
            // below.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                // A new JsonSerializerOptions is created on each call; PropertyNameCaseInsensitive
                // lets lower-case keys such as title or status bind to the DTO's properties.
                try
                {
                    // Próbáljuk ProblemDetails formátumként értelmezni
                    var details = JsonSerializer.Deserialize<ValidationProblemDetailsDto>(
                        raw,
                        new JsonSerializerOptions { PropertyNameCaseInsensitive = true }
                    );
                    // Worked case for the fallback: a 500 whose reason phrase is Internal Server
                    // Error and whose body is oops skips the parse and yields Title HTTP 500 -
                    // Internal Server Error, Status 500 and Detail oops.
                    if (details != null)
                        return details;
                }
                catch (JsonException) { }
            }

            // Nem standard hiba: visszaadjuk egyszerűsített DTO-ként
            return new ValidationProblemDetailsDto
            {
                Title = $"HTTP {(int)response.StatusCode} - {response.ReasonPhrase}",
                Status = (int)response.StatusCode,
                Detail = raw
            };
        }

        /// <summary>
        /// Bejelentkezés AI adminisztrációs szolgáltatáshoz (User/Login).
        /// A válasz deserializálva LoginResponse objektumként.
        /// </summary>
        /// <param name="request">Bejelentkezési kérés (Email, Password).</param>
        /// <param name="ct">Megszakítási token.</param>
        /// <returns>LoginResponse, hiba esetén üres LoginResponse.</returns>
        public async Task<LoginResponse> LoginAsync(LoginRequest request, CancellationToken ct = default)
        {
            // request.Email is dereferenced directly, so a null request throws here; only the
            // email is logged, never the password.
            _logger.LogInformation("AIAdminService: LoginAsync bejelentkezés indítása. Email: {Email}", request.Email);

            using var response = await _client.PostAsync("/Api/User/Login", request, ct);

            if (!response.IsSuccessStatusCode)
            {
                // SafeReadBodyAsync keeps a failure while reading the error body from hiding the
                // status code; an unreadable body is logged as an empty string.
                var body = await SafeReadBodyAsync(response, ct);
                _logger.LogWarning(
                    "AIAdminService: LoginAsync sikertelen. Email: {Email}, StatusCode: {StatusCode}, Body: {Body}",
                    request.Email, (int)response.StatusCode, body
                );
                // An empty LoginResponse is returned instead of null, so callers must inspect its
                // contents to detect a failed login; the status code itself appears only in the
                // log.
                return new LoginResponse();
            }

            // Only the success path parses. A body that is not valid JSON for LoginResponse throws
            // JsonException to the caller, because no try surrounds this read. A JSON null is
            // replaced by an empty LoginResponse on return.
            var result = await response.Content.ReadFromJsonAsync<LoginResponse>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: LoginAsync sikeres. Email: {Email}", request.Email);
            return result ?? new LoginResponse();
        }

        /// <summary>
        /// Hangfájl küldése STT végpontra (RunStt). Nyers bájt tömböt továbbít octet-stream típusként.
        /// </summary>
        /// <param name="audioBytes">Nyers hanganyag (byte[])</param>
        /// <param name="acceptLanguage">Nyelv fejléc (alapértelmezés hu-HU)</param>
        /// <param name="ct">Megszakítási token</param>
        /// <returns>Nyers szöveges/JSON válasz, vagy null hibánál</returns>
        public async Task<string?> RunSttAsync(byte[] audioBytes, string acceptLanguage = "hu-HU", CancellationToken ct = default)
        {
            // The guard returns before any content is built or any request is sent, so an empty
            // recording causes no HTTP call.
            if (audioBytes == null || audioBytes.Length == 0)
            {
                _logger.LogWarning("AIAdminService: RunSttAsync - üres audioBytes érkezett.");
                return null;
            }

            _logger.LogInformation("AIAdminService: RunSttAsync - STT indítás. Bytes: {Len}", audioBytes.Length);

            // The bytes are sent exactly as given, with no encoding or chunking, so the whole
            // recording stays in memory during the call. The content is disposed at method end
            // along with the response.
            using var content = new ByteArrayContent(audioBytes);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

            // This path has no /Api prefix, unlike the JSON endpoints; the language value is
            // handed to PostRawAsync as given, without validation.
            using var response = await _client.PostRawAsync("/RunStt", content, acceptLanguage, ct);

            if (!response.IsSuccessStatusCode)
            {
                var body = await SafeReadBodyAsync(response, ct);
                _logger.LogWarning("AIAdminService: RunSttAsync sikertelen. StatusCode: {StatusCode}. Body: {Body}", (int)response.StatusCode, body);
                return null;
            }

            // The body is returned verbatim as text, whether plain text or JSON, and any parsing
            // is left to the caller. An empty success body gives an empty string, so null comes
            // only from the failure paths above.
            var result = await response.Content.ReadAsStringAsync(ct);
            _logger.LogInformation("AIAdminService: RunSttAsync sikeres. Válasz hossz: {Len}", result?.Length ?? 0);
            return result;
        }

        /// <summary>
        /// Kérdés küldése MedAssist asszisztensnek.
        /// </summary>
        /// <param name="request">AIAssistantRequest</param>
        /// <param name="acceptLanguage">Nyelv fejléc (alapértelmezés hu-HU)</param>
        /// <param name="ct">Megszakítási token</param>
        /// <returns>AIMedAssistantAnswer vagy null hibánál</returns>
        public async Task<AIMedAssistantAnswer?> AskMedAssistAsync(AIAssistantRequest request, string acceptLanguage = "hu-HU", CancellationToken ct = default)
        {
            // Only the message length is logged, not its text. acceptLanguage is sent as the
            // Accept-Language header, as on RunSttAsync.
            _logger.LogInformation("AIAdminService: AskMedAssist hívás. Lang={Lang}, MsgLength={Len}", acceptLanguage, request?.UserMessage?.Length ?? 0);

            // JsonContent.Create serializes the request with the web defaults of
            // System.Net.Http.Json, so property names go out in camelCase.
            using var response = await _client.PostRawAsync("/AskMedAssist", JsonContent.Create(request), acceptLanguage, ct);

            if (!response.IsSuccessStatusCode)
            {
                // Only the status is logged here; the error body is neither read nor logged,
                // unlike RunSttAsync.
                _logger.LogWarning("AIAdminService: AskMedAssist sikertelen. StatusCode={StatusCode}", response.StatusCode);
                return null;
            }

            // A JSON null body returns null, the same value as a failed status, while invalid JSON
            // throws to the caller because no try surrounds this read.
            var result = await response.Content.ReadFromJsonAsync<AIMedAssistantAnswer>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: AskMedAssist sikeres. InTokens={In}, OutTokens={Out}", result?.InputTokenCount, result?.OutputTokenCount);
            return result;
        }

        /// <summary>
        /// ClientId lekérése a /Api/Onboarding/GetClientId végpontról.
        /// </summary>
        public async Task<Guid> GetClientIdAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: GetClientIdAsync - lekérés indítása.");

            // ConfigureAwait(false) is used here and in GetCurrentUserIdAsync, so continuations in
            // these two methods do not resume on a captured synchronization context.
            using var response = await _client.GetAsync("/Api/Onboarding/GetClientId", ct).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: GetClientIdAsync - sikertelen. StatusCode={StatusCode}", response.StatusCode);
                return Guid.Empty;
            }

            // MediaType holds the type without parameters, so application/json; charset=utf-8
            // still selects the JSON branch. A missing header gives null and falls to the
            // plain-text branch, as do types such as application/problem+json.
            var contentType = response.Content.Headers.ContentType?.MediaType;

            try
            {
                // JSON esetén: lehet string vagy Guid
                if (string.Equals(contentType, "application/json", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(contentType, "text/json", StringComparison.OrdinalIgnoreCase))
                {
                    // Először stringként próbáljuk (pl. "\"90a8a3c6-...\"")
                    var asString = await response.Content.ReadFromJsonAsync<string>(cancellationToken: ct).ConfigureAwait(false);
                    // If the JSON token is not a string, for example a number or an object, the
                    // read above throws and the catch below returns Guid.Empty. Guid.TryParse also
                    // accepts the braced and parenthesized Guid forms.
                    if (Guid.TryParse(asString, out var guid1))
                    {
                        _logger.LogInformation("AIAdminService: GetClientIdAsync - sikeres (json). ClientId={ClientId}", guid1);
                        return guid1;
                    }

                    // Ha nem stringként jön, próbáljuk direktben Guid-ként
                    var asGuid = await response.Content.ReadFromJsonAsync<Guid>(cancellationToken: ct).ConfigureAwait(false);
                    // This second read is reached only when the first produced null or a string
                    // that is not a Guid; any exception it raises goes to the catch below.
                    _logger.LogInformation("AIAdminService: GetClientIdAsync - sikeres (json-guid). ClientId={ClientId}", asGuid);
                    return asGuid;
                }

                // Egyébként (plain): sima szöveg
                var raw = await response.Content.ReadAsStringAsync(ct).ConfigureAwait(false);
                // Trim removes surrounding whitespace such as a trailing newline before parsing.
                // Quotes are not stripped in this branch, so a quoted Guid sent as text/plain does
                // not parse.
                if (Guid.TryParse(raw?.Trim(), out var guid2))
                {
                    _logger.LogInformation("AIAdminService: GetClientIdAsync - sikeres (plain). ClientId={ClientId}", guid2);
                    return guid2;
                }

                // Guid.Empty is the one failure value for status errors, unparseable bodies and
                // exceptions alike, so the result cannot show which of these occurred.
                _logger.LogWarning("AIAdminService: GetClientIdAsync - válasz nem Guid. Raw={Raw}", raw);
                return Guid.Empty;
            }
            catch (Exception ex)
            {
                // The catch covers JSON errors from either read and cancellation during body
                // reading; ex.Message is logged again as a structured property beside the
                // exception.
                _logger.LogError(ex, "AIAdminService: GetClientIdAsync - feldolgozási hiba: {Message}", ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// MedAssist elfelejtett jelszó kérése (AI API: POST /Api/Onboarding/ForgotMedAssistPassword).
        /// </summary>
        /// <param name="request">ForgotPasswordRequest</param>
        /// <param name="ct">Megszakítási token</param>
        /// <returns>null ha sikeres; egyébként validációs hiba DTO</returns>
        public async Task<ValidationProblemDetailsDto?> ForgotMedAssistPasswordAsync(ForgotPasswordRequest request, CancellationToken ct = default)
        {
            // Email is read with null-conditionals, so a null request only logs null and is still
            // forwarded to PostAsync.
            _logger.LogInformation("AIAdminService: ForgotMedAssistPassword indítás. Email: {Email}", request?.Email);

            using var response = await _client.PostAsync("/Api/Onboarding/ForgotMedAssistPassword", request, ct);

            if (response.IsSuccessStatusCode)
            {
                _logger.LogInformation("AIAdminService: ForgotMedAssistPassword sikeres. Email: {Email}", request?.Email);
                return null; // Nincs hiba
            }

            // This read is not wrapped like SafeReadBodyAsync, so an exception while reading the
            // error body propagates to the caller.
            var raw = await response.Content.ReadAsStringAsync(ct);

            _logger.LogWarning(
                "AIAdminService: ForgotMedAssistPassword sikertelen. Email: {Email}, StatusCode: {StatusCode}, Body: {Body}",
                request?.Email, response.StatusCode, raw
            );

            // Same error mapping as CreateMedAssistUserAsync: only 400 is parsed as
            // ProblemDetails, other statuses and unreadable 400 bodies become a synthetic DTO with
            // the raw body as Detail.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                try
                {
                    var details = JsonSerializer.Deserialize<ValidationProblemDetailsDto>(
                        raw,
                        new JsonSerializerOptions { PropertyNameCaseInsensitive = true }
                    );
                    // Worked case: a 404 whose reason phrase is Not Found and whose body is Not
                    // here is never parsed. It produces Title HTTP 404 - Not Found, Status 404 and
                    // Detail Not here.
                    if (details != null)
                        return details;
                }
                catch (JsonException) { }
            }

            // Detail carries the raw body text unchanged, and it may be an empty string.
            return new ValidationProblemDetailsDto
            {
                Title = $"HTTP {(int)response.StatusCode} - {response.ReasonPhrase}",
                Status = (int)response.StatusCode,
                Detail = raw
            };
        }

        /// <summary>
        /// Aktuális felhasználó UserId lekérése a belépett felhasználó alapján.
        /// </summary>
        public async Task<Guid> GetCurrentUserIdAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: GetCurrentUserIdAsync - lekérés indítása.");

            // The decoding below follows the same rules as GetClientIdAsync, so both methods turn
            // identical bodies into identical results.
            using var resp = await _client.GetAsync("/Api/Onboarding/GetCurrentUserId", ct).ConfigureAwait(false);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: GetCurrentUserIdAsync - sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return Guid.Empty;
            }

            var contentType = resp.Content.Headers.ContentType?.MediaType;

            try
            {
                if (string.Equals(contentType, "application/json", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(contentType, "text/json", StringComparison.OrdinalIgnoreCase))
                {
                    var asString = await resp.Content.ReadFromJsonAsync<string>(cancellationToken: ct).ConfigureAwait(false);
                    if (Guid.TryParse(asString, out var g1))
                    {
                        _logger.LogInformation("AIAdminService: GetCurrentUserIdAsync - sikeres (json). UserId={UserId}", g1);
                        return g1;
                    }

                    var asGuid = await resp.Content.ReadFromJsonAsync<Guid>(cancellationToken: ct).ConfigureAwait(false);
                    _logger.LogInformation("AIAdminService: GetCurrentUserIdAsync - sikeres (json-guid). UserId={UserId}", asGuid);
                    return asGuid;
                }

                var raw = await resp.Content.ReadAsStringAsync(ct).ConfigureAwait(false);
                // Plain-text bodies are trimmed before parsing, as in GetClientIdAsync.
                if (Guid.TryParse(raw?.Trim(), out var g2))
                {
                    _logger.LogInformation("AIAdminService: GetCurrentUserIdAsync - sikeres (plain). UserId={UserId}", g2);
                    return g2;
                }

                _logger.LogWarning("AIAdminService: GetCurrentUserIdAsync - válasz nem Guid. Raw={Raw}", raw);
                return Guid.Empty;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "AIAdminService: GetCurrentUserIdAsync - feldolgozási hiba: {Message}", ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Prompt lista lekérése userId alapján (/Api/Prompt/{userId}/GetPromptNameList).
        /// </summary>
        public async Task<List<PromptNameResponse>> GetPromptNameListAsync(Guid userId, CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: GetPromptNameListAsync hívás. UserId={UserId}", userId);

            // userId is written into the path by Guid.ToString; no id value is rejected before
            // sending.
            using var resp = await _client.GetAsync($"/Api/Prompt/{userId}/GetPromptNameList", ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: GetPromptNameListAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                // An empty list stands for both a failed call and a user with no prompts; this
                // method never returns null.
                return new List<PromptNameResponse>();
            }

            // A JSON null body becomes an empty list through the coalescing return, while
            // malformed JSON throws to the caller.
            var result = await resp.Content.ReadFromJsonAsync<List<PromptNameResponse>>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: GetPromptNameListAsync sikeres. Darabszám={Count}", result?.Count ?? 0);
            return result ?? new List<PromptNameResponse>();
        }

        /// <summary>
        /// Egyedi prompt futtatása (POST /AskCustomPrompt).
        /// </summary>
        public async Task<AICustomPromptAnswer?> AskCustomPromptAsync(CustomPromptRequest request, string acceptLanguage = "hu-HU", CancellationToken ct = default)
        {
            // acceptLanguage is logged and sent as the Accept-Language header.
            _logger.LogInformation("AIAdminService: AskCustomPrompt hívás. Lang={Lang}, PromptId={PromptId}, MsgLength={Len}", acceptLanguage, request?.PromptId, request?.UserMessage?.Length ?? 0);

            // As in AskMedAssistAsync, the body is built with JsonContent.Create and sent through
            // PostRawAsync to a path without the /Api prefix.
            using var response = await _client.PostRawAsync("/AskCustomPrompt", JsonContent.Create(request), acceptLanguage, ct);

            if (!response.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: AskCustomPrompt sikertelen. StatusCode={StatusCode}", response.StatusCode);
                return null;
            }

            // A JSON null answer logs null token counts and returns null, the same value as a
            // failed status; malformed JSON throws to the caller.
            var result = await response.Content.ReadFromJsonAsync<AICustomPromptAnswer>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: AskCustomPrompt sikeres. InTokens={In}, OutTokens={Out}", result?.InputTokenCount, result?.OutputTokenCount);
            return result;
        }

        /// <summary>
        /// Összes prompt lekérése (GetAllPrompts).
        /// </summary>
        public async Task<List<PromptResponse>> GetAllPromptsAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: GetAllPromptsAsync hívás.");

            // The request carries no paging or filter parameters, so the whole list is
            // deserialized into memory at once.
            using var resp = await _client.GetAsync("/Api/Prompt/GetAllPrompts", ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: GetAllPromptsAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                // Failure and an empty prompt set both give an empty list.
                return new List<PromptResponse>();
            }
            var result = await resp.Content.ReadFromJsonAsync<List<PromptResponse>>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: GetAllPromptsAsync sikeres. Darabszám={Count}", result?.Count ?? 0);
            return result ?? new List<PromptResponse>();
        }

        /// <summary>
        /// Prompt felhasználóinak listázása (GetPromptUsers/{promptId}).
        /// </summary>
        public async Task<List<PromptUserResponse>> GetPromptUsersAsync(Guid promptId, CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: GetPromptUsersAsync hívás. PromptId={PromptId}", promptId);

            // promptId becomes a path segment. As with the other list methods, the result is an
            // empty list on failure or on a JSON null body.
            using var resp = await _client.GetAsync($"/Api/Prompt/{promptId}/GetPromptUsers", ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: GetPromptUsersAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return new List<PromptUserResponse>();
            }
            var result = await resp.Content.ReadFromJsonAsync<List<PromptUserResponse>>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: GetPromptUsersAsync sikeres. Darabszám={Count}", result?.Count ?? 0);
            return result ?? new List<PromptUserResponse>();
        }

        /// <summary>
        /// MedAssist felhasználók listázása (GetMedAssistUsers).
        /// </summary>
        public async Task<List<MedAssistUserResponse>> GetMedAssistUsersAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: GetMedAssistUsersAsync hívás.");

            // The path takes no parameters, and whatever list the endpoint returns is deserialized
            // as a whole.
            using var resp = await _client.GetAsync("/Api/Prompt/GetMedAssistUsers", ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: GetMedAssistUsersAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return new List<MedAssistUserResponse>();
            }
            var result = await resp.Content.ReadFromJsonAsync<List<MedAssistUserResponse>>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: GetMedAssistUsersAsync sikeres. Darabszám={Count}", result?.Count ?? 0);
            return result ?? new List<MedAssistUserResponse>();
        }

        /// <summary>
        /// Új prompt létrehozása (CreatePrompt).
        /// </summary>
        public async Task<Guid> CreatePromptAsync(CreatePromptClientRequest request, CancellationToken ct = default)
        {
            // Only Name is logged; a null request logs null and is still forwarded to PostAsync.
            _logger.LogInformation("AIAdminService: CreatePromptAsync hívás. Name={Name}", request?.Name);

            using var resp = await _client.PostAsync("/Api/Prompt/CreatePrompt", request, ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: CreatePromptAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                // Guid.Empty marks failure. On success the body must be a JSON Guid string,
                // otherwise ReadFromJsonAsync throws to the caller.
                return Guid.Empty;
            }
            var result = await resp.Content.ReadFromJsonAsync<Guid>(cancellationToken: ct);
            _logger.LogInformation("AIAdminService: CreatePromptAsync sikeres. Id={Id}", result);
            return result;
        }

        /// <summary>
        /// Prompt frissítése (UpdatePrompt).
        /// </summary>
        public async Task<bool> UpdatePromptAsync(UpdatePromptClientRequest request, CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: UpdatePromptAsync hívás. Id={Id}", request?.Id);

            // The update is sent as POST; only the status code decides the result, and the
            // response body is ignored.
            using var resp = await _client.PostAsync("/Api/Prompt/UpdatePrompt", request, ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: UpdatePromptAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return false;
            }
            _logger.LogInformation("AIAdminService: UpdatePromptAsync sikeres.");
            return true;
        }

        /// <summary>
        /// Prompt törlése (DeletePrompt).
        /// </summary>
        public async Task<bool> DeletePromptAsync(Guid promptId, CancellationToken ct = default)
        {
            // Only the status matters, so a 404 for an unknown id returns false just like any
            // other failure.
            _logger.LogInformation("AIAdminService: DeletePromptAsync hívás. PromptId={PromptId}", promptId);

            // The id is placed in the path via Guid.ToString, so no escaping is needed.
            using var resp = await _client.DeleteAsync($"/Api/Prompt/{promptId}/DeletePrompt", ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: DeletePromptAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return false;
            }
            _logger.LogInformation("AIAdminService: DeletePromptAsync sikeres.");
            return true;
        }

        /// <summary>
        /// Prompt hozzáadása felhasználóhoz (AddPrompt).
        /// </summary>
        public async Task<bool> AddPromptToUserAsync(AddPromptClientRequest request, CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: AddPromptToUserAsync hívás. PromptId={PromptId}, UserId={UserId}", request?.PromptId, request?.UserId);

            // Success depends only on the status the server returns, so a repeated add is reported
            // however the server answers it.
            using var resp = await _client.PostAsync("/Api/Prompt/AddPrompt", request, ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: AddPromptToUserAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return false;
            }
            _logger.LogInformation("AIAdminService: AddPromptToUserAsync sikeres.");
            return true;
        }

        /// <summary>
        /// Prompt eltávolítása felhasználótól (RemovePrompt).
        /// </summary>
        public async Task<bool> RemovePromptFromUserAsync(Guid promptId, Guid userId, CancellationToken ct = default)
        {
            _logger.LogInformation("AIAdminService: RemovePromptFromUserAsync hívás. PromptId={PromptId}, UserId={UserId}", promptId, userId);

            // The two ids go into the path in prompt-then-user order, so swapping the arguments
            // addresses a different prompt and user pair.
            using var resp = await _client.DeleteAsync($"/Api/Prompt/{promptId}/{userId}/RemovePrompt", ct);
            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIAdminService: RemovePromptFromUserAsync sikertelen. StatusCode={StatusCode}", resp.StatusCode);
                return false;
            }
            _logger.LogInformation("AIAdminService: RemovePromptFromUserAsync sikeres.");
            return true;
        }

        /// <summary>
        /// Biztonságos body olvasás (nem dobja el a hibát).
        /// </summary>
        private async Task<string> SafeReadBodyAsync(HttpResponseMessage resp, CancellationToken ct)
        {
            // The bare catch swallows every exception, including OperationCanceledException from
            // ct, so a cancelled read yields an empty string. Only the failure paths of LoginAsync
            // and RunSttAsync use it, and there the body is used only for logging.
            try
            {
                return await resp.Content.ReadAsStringAsync(ct);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
