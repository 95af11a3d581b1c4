/*
 * Declares the client-side service contract for login, face-detection login by user id, password
 * reset, user creation and lookups, customer listing and usage reporting. It uses the Client
 * request and response types, separate from the Manager types of IAIAdminService.
 */
using SelmeNex.Shared.ApiConnectors.Requests.Client;
using SelmeNex.Shared.ApiConnectors.Response.Client;

namespace SelmeNex.Shared.ApiConnectors.Services.Interfaces
{
    public interface IAIClientService
    {
        void SetAccessToken(string token);
        Task<LoginResponse?> LoginAsync(LoginRequest request, CancellationToken ct = default);
        Task<LoginResponse?> LoginWithFaceDetectionAsync(Guid userId, CancellationToken ct = default);
        Task<bool> ForgotPasswordAsync(ForgotPasswordRequest request, CancellationToken ct = default);
        Task<CreateUserResponse?> CreateUserAsync(CreateUserRequest request, CancellationToken ct = default);
        /// <summary>
        /// Null results on these lookups leave it to the caller to tell empty from failed.
        /// </summary>
        Task<CurrentUserResponse?> GetCurrentUserAsync(CancellationToken ct = default);
        Task<List<UserResponse>?> GetUserListAsync(CancellationToken ct = default);
        Task<List<CustomerResponse>?> GetCustomerListAsync(CancellationToken ct = default);
        Task<bool> CreateUsageAsync(CreateUsageRequest request, CancellationToken ct = default);
    }
}
