namespace SelmeNex.Shared.Constants;

/// <summary>
/// Centralised name for each authorization policy. Eliminates string duplication
/// between the policy registration and every [Authorize(Policy=…)] attribute usage.
/// </summary>
public static class AuthorizationPolicies
{
    /// <summary>
    /// Authorizes any caller whose token is a device token.
    /// </summary>
    public const string Device = "DevicePolicy";

    /// <summary>
    /// Authorizes any authenticated user.
    /// </summary>
    public const string User = "UserPolicy";
}
