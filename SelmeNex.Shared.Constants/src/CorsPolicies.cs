namespace SelmeNex.Shared.Constants;

/// <summary>
/// Centralised name for every CORS policy. Eliminates string duplication between
/// the policy registration and the <c>app.UseCors(...)</c> call site.
/// </summary>
public static class CorsPolicies
{
    /// <summary>Policy for the AI surface.</summary>
    public const string Ai = "AICors";

    /// <summary>Policy for the frontend.</summary>
    public const string Frontend = "AllowFrontend";
}
