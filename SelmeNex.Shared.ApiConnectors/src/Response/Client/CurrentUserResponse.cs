/*
 * User profile returned by GetCurrentUserAsync: Guid, email and phone with their verification
 * flags, age, full name, gender and an EUserState value.
 */
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.ApiConnectors.Response.Client
{
    public sealed class CurrentUserResponse
    {
        public Guid Id { get; set; }
        public string Email { get; set; } = default!;
        public string Telephone { get; set; } = default!;
        public bool TelephoneVerified { get; set; }
        public bool EmailVerified { get; set; }
        public int Age { get; set; }
        public string FullName { get; set; } = default!;
        public string Gender { get; set; }
        public EUserState State { get; set; }
    }
}
