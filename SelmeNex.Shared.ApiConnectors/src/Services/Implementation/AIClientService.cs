/*
 * Wraps the client-side REST API in typed calls: each public method logs, sends a GET or POST
 * through the injected IAIClientApiClient, and on a non-success status logs a warning and returns
 * a fallback instead of throwing. Fallbacks differ: empty LoginResponse objects for logins, null
 * for user creation and current user, empty lists for listings, false for the boolean calls.
 * Successful bodies go through ReadFromJsonAsync, and each response is disposed when its method
 * returns.
 */
using Microsoft.Extensions.Logging;
using SelmeNex.Shared.ApiConnectors.Clients.Interfaces;
using SelmeNex.Shared.ApiConnectors.Requests.Client;
using SelmeNex.Shared.ApiConnectors.Response.Client;
using SelmeNex.Shared.ApiConnectors.Services.Interfaces;
using System.Net.Http.Json;

namespace SelmeNex.Shared.ApiConnectors.Services.Implementation
{
	public sealed class AIClientService : IAIClientService
	{
		private readonly IAIClientApiClient _client;
		private readonly ILogger<AIClientService> _logger;

		public AIClientService(IAIClientApiClient client, ILogger<AIClientService> logger)
		{
			_client = client;
			_logger = logger;
		}


		/// <summary>
		/// Forwards straight to the API client; the service stores no token itself and no other
		/// method takes a token argument.
		/// </summary>
		public void SetAccessToken(string? token) => _client.SetAccessToken(token);

		/// <summary>
		/// Never returns null: a failed status and a JSON-null body both yield a LoginResponse with
		/// unset tokens, so callers must check the token, not the return value.
		/// </summary>
		public async Task<LoginResponse?> LoginAsync(LoginRequest request, CancellationToken ct = default)
		{
			_logger.LogInformation("AIClientService: LoginAsync bejelentkezés indítása. EmailOrTelephone: {EmailOrTelephone}", request.EmailOrTelephone);

			using HttpResponseMessage resp = await _client.PostAsync("/Api/User/Login", request, ct).ConfigureAwait(false);

			if (!resp.IsSuccessStatusCode)
			{
				// SafeReadBodyAsync keeps a body-read error from turning this failure path into an
				// exception.
				string body = await SafeReadBodyAsync(resp, ct).ConfigureAwait(false);
				_logger.LogWarning("AIClientService: LoginAsync sikertelen. EmailOrTelephone: {EmailOrTelephone}, StatusCode: {StatusCode}, Body: {Body}", request.EmailOrTelephone, (int)resp.StatusCode, body);
				return new LoginResponse();
			}

			// A success body that is not valid JSON for LoginResponse makes ReadFromJsonAsync
			// throw, and nothing here catches it.
			var result = await resp.Content.ReadFromJsonAsync<LoginResponse>(cancellationToken: ct);

			_logger.LogInformation("AIClientService: LoginAsync sikeres. EmailOrTelephone: {EmailOrTelephone}", request.EmailOrTelephone);

			return result ?? new LoginResponse();
		}

		/// <summary>
		/// Same flow and fallbacks as LoginAsync, but the body is an anonymous object whose only
		/// member is userId, so no password is sent.
		/// </summary>
		public async Task<LoginResponse?> LoginWithFaceDetectionAsync(Guid userId, CancellationToken ct = default)
		{
			_logger.LogInformation("AIClientService: LoginWithFaceDetectionAsync indítása. UserId: {UserId}", userId);

			using HttpResponseMessage resp = await _client.PostAsync("/Api/User/LoginWithFaceDetection", new { userId }, ct).ConfigureAwait(false);

			if (!resp.IsSuccessStatusCode)
			{
				string body = await SafeReadBodyAsync(resp, ct).ConfigureAwait(false);
				_logger.LogWarning("AIClientService: LoginWithFaceDetectionAsync sikertelen. UserId: {UserId}, StatusCode: {StatusCode}, Body: {Body}", userId, (int)resp.StatusCode, body);
				return new LoginResponse();
			}

			var result = await resp.Content.ReadFromJsonAsync<LoginResponse>(cancellationToken: ct);

			_logger.LogInformation("AIClientService: LoginWithFaceDetectionAsync sikeres. UserId: {UserId}", userId);

			return result ?? new LoginResponse();
		}

		/// <summary>
		/// Only success or failure is reported; the error body is not read, and the status is
		/// logged as the enum name rather than its number.
		/// </summary>
		public async Task<bool> ForgotPasswordAsync(ForgotPasswordRequest request, CancellationToken ct = default)
		{
			_logger.LogInformation("AIClientService: ForgotPasswordAsync indítása. EmailOrTelephone: {EmailOrTelephone}", request.EmailOrTelephone);

			using HttpResponseMessage resp = await _client.PostAsync("/Api/User/ForgotPassword", request, ct).ConfigureAwait(false);

			if (!resp.IsSuccessStatusCode)
			{
				_logger.LogWarning("AIClientService: ForgotPasswordAsync sikertelen. EmailOrTelephone: {EmailOrTelephone}, StatusCode: {StatusCode}", request.EmailOrTelephone, resp.StatusCode);
				return false;
			}

			_logger.LogInformation("AIClientService: ForgotPasswordAsync sikeres. EmailOrTelephone: {EmailOrTelephone}", request.EmailOrTelephone);

			return true;
		}

		/// <summary>
		/// Returns null on a failed status but a CreateUserResponse with a default Id when a
		/// successful body is JSON null, so the two outcomes differ.
		/// </summary>
		public async Task<CreateUserResponse?> CreateUserAsync(CreateUserRequest request, CancellationToken ct = default)
		{
			_logger.LogInformation("AIClientService: CreateUserAsync indítása. Email: {Email}", request.Email);

			using HttpResponseMessage resp = await _client.PostAsync("/Api/User/CreateUser", request, ct).ConfigureAwait(false);

			if (!resp.IsSuccessStatusCode)
			{
				string body = await SafeReadBodyAsync(resp, ct).ConfigureAwait(false);
				_logger.LogWarning("AIClientService: CreateUserAsync sikertelen. Email: {Email}, StatusCode: {StatusCode}, Body: {Body}", request.Email, (int)resp.StatusCode, body);
				return null;
			}

			var result = await resp.Content.ReadFromJsonAsync<CreateUserResponse>(cancellationToken: ct);

			_logger.LogInformation("AIClientService: CreateUserAsync sikeres. Email: {Email}", request.Email);

			return result ?? new CreateUserResponse();
		}

        /// <summary>
        /// A successful response whose body is JSON null is passed through, so null here means
        /// either a failed status or an empty payload.
        /// </summary>
        public async Task<CurrentUserResponse?> GetCurrentUserAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIClientService: GetCurrentUserAsync - lekérés indítása.");

            using HttpResponseMessage resp = await _client.GetAsync("/Api/User/GetCurrentUser", ct).ConfigureAwait(false);

            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIClientService: GetCurrentUserAsync sikertelen. StatusCode: {StatusCode}", resp.StatusCode);
                return null;
            }

            var result = await resp.Content.ReadFromJsonAsync<CurrentUserResponse>(cancellationToken: ct);

            _logger.LogInformation("AIClientService: GetCurrentUserAsync sikeres.");

            return result;
        }

        /// <summary>
        /// Never returns null: a failed status and a null body both give an empty list, so an empty
        /// result alone does not show failure.
        /// </summary>
        public async Task<List<UserResponse>> GetUserListAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIClientService: GetUserListAsync - lekérés indítása.");

            using HttpResponseMessage resp = await _client.GetAsync("/Api/User/GetUserList", ct).ConfigureAwait(false);

            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIClientService: GetUserListAsync sikertelen. StatusCode: {StatusCode}", resp.StatusCode);
                return new List<UserResponse>();
            }

            var result = await resp.Content.ReadFromJsonAsync<List<UserResponse>>(cancellationToken: ct);

            _logger.LogInformation("AIClientService: GetUserListAsync sikeres. Darabszám: {Count}", result?.Count ?? 0);

            return result ?? new List<UserResponse>();
        }

        /// <summary>
        /// Same pattern and empty-list fallback as GetUserListAsync, against the customer listing
        /// endpoint.
        /// </summary>
        public async Task<List<CustomerResponse>> GetCustomerListAsync(CancellationToken ct = default)
        {
            _logger.LogInformation("AIClientService: GetCustomerListAsync - lekérés indítása.");

            using HttpResponseMessage resp = await _client.GetAsync("/Api/Customer/GetCustomerList", ct).ConfigureAwait(false);

            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIClientService: GetCustomerListAsync sikertelen. StatusCode: {StatusCode}", resp.StatusCode);
                return new List<CustomerResponse>();
            }

            var result = await resp.Content.ReadFromJsonAsync<List<CustomerResponse>>(cancellationToken: ct);

            _logger.LogInformation("AIClientService: GetCustomerListAsync sikeres. Darabszám: {Count}", result?.Count ?? 0);

            return result ?? new List<CustomerResponse>();
        }

        /// <summary>
        /// Amount and Unit may be null and are logged as given; only the status code decides the
        /// returned flag.
        /// </summary>
        public async Task<bool> CreateUsageAsync(CreateUsageRequest request, CancellationToken ct = default)
        {
            _logger.LogInformation("AIClientService: Használat rögzítése, Feature: {Feature}, Amount: {Amount}, Unit: {Unit}", request.Feature, request.Amount, request.Unit);

            using HttpResponseMessage resp = await _client.PostAsync("/Api/Usage/CreateUsage", request, ct).ConfigureAwait(false);

            if (!resp.IsSuccessStatusCode)
            {
                _logger.LogWarning("AIClientService: Használat rögzítése sikertelen, Feature: {Feature}, Amount: {Amount}, Unit: {Unit}, StatusCode: {StatusCode}", request.Feature, request.Amount, request.Unit, resp.StatusCode);
                return false;
            }

            _logger.LogInformation("AIClientService: Használat rögzítése sikeres, Feature: {Feature}, Amount: {Amount}, Unit: {Unit}", request.Feature, request.Amount, request.Unit);

            return true;
        }

        /// <summary>
        /// Used only to fill warning logs: any exception while reading, including cancellation
        /// through ct, is swallowed and yields an empty string.
        /// </summary>
        private async Task<string> SafeReadBodyAsync(HttpResponseMessage resp, CancellationToken ct)
		{
			try
			{
				return await resp.Content.ReadAsStringAsync(ct).ConfigureAwait(false);
			}
			catch
			{
				return string.Empty;
			}
		}
	}
}
