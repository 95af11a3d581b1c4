/*
 * Groups a user-creation request and a company-creation request into a single body.
 */
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class CreateMedAssistUserRequest
    {
        public CreateUserRequest User { get; set; } = default!;

        public CreateCompanyRequest Company { get; set; } = default!;
    }
}
