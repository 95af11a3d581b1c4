/*
 * Declares the admin-side service contract. It covers login, usage reporting, feature checks,
 * speech-to-text, assistant and custom-prompt questions, user lookups, and create, update, delete
 * and assignment operations on prompts, using the Manager request and response types.
 */
using SelmeNex.Shared.ApiConnectors.Requests.Manager;
using SelmeNex.Shared.ApiConnectors.Response.Manager;

namespace SelmeNex.Shared.ApiConnectors.Services.Interfaces
{
    public interface IAIAdminService
    {
        void SetAccessToken(string token);
        Task<bool> CreateUsageAsync(CreateUsageRequest request, CancellationToken ct = default);
        Task<bool> CheckIfFeatureIsAllowedAsync(CheckIfFeatureIsAllowedRequest request, CancellationToken ct = default);
        /// <summary>
        /// Returns a ValidationProblemDetailsDto or null rather than a flag, so callers check the
        /// returned object for problem details.
        /// </summary>
        Task<ValidationProblemDetailsDto?> CreateMedAssistUserAsync(CreateMedAssistUserRequest request, CancellationToken ct = default);
        Task<LoginResponse?> LoginAsync(LoginRequest request, CancellationToken ct = default);
        /// <summary>
        /// Takes raw audio bytes and returns text or null. The language defaults to hu-HU when the
        /// caller omits it, as in the two Ask methods.
        /// </summary>
        Task<string?> RunSttAsync(byte[] audioBytes, string acceptLanguage = "hu-HU", CancellationToken ct = default);
        Task<AIMedAssistantAnswer?> AskMedAssistAsync(AIAssistantRequest request, string acceptLanguage = "hu-HU", CancellationToken ct = default);
        Task<Guid> GetClientIdAsync(CancellationToken ct = default);
        Task<ValidationProblemDetailsDto?> ForgotMedAssistPasswordAsync(ForgotPasswordRequest request, CancellationToken ct = default);
        Task<Guid> GetCurrentUserIdAsync(CancellationToken ct = default);
        Task<List<PromptNameResponse>?> GetPromptNameListAsync(Guid userId, CancellationToken ct = default);
        Task<AICustomPromptAnswer?> AskCustomPromptAsync(CustomPromptRequest request, string acceptLanguage = "hu-HU", CancellationToken ct = default);
        Task<List<PromptResponse>?> GetAllPromptsAsync(CancellationToken ct = default);
        Task<List<PromptUserResponse>?> GetPromptUsersAsync(Guid promptId, CancellationToken ct = default);
        Task<List<MedAssistUserResponse>?> GetMedAssistUsersAsync(CancellationToken ct = default);
        Task<Guid> CreatePromptAsync(CreatePromptClientRequest request, CancellationToken ct = default);
        Task<bool> UpdatePromptAsync(UpdatePromptClientRequest request, CancellationToken ct = default);
        Task<bool> DeletePromptAsync(Guid promptId, CancellationToken ct = default);
        Task<bool> AddPromptToUserAsync(AddPromptClientRequest request, CancellationToken ct = default);
        /// <summary>
        /// Takes the prompt and user ids directly instead of a request object, unlike
        /// AddPromptToUserAsync.
        /// </summary>
        Task<bool> RemovePromptFromUserAsync(Guid promptId, Guid userId, CancellationToken ct = default);
    }
}
