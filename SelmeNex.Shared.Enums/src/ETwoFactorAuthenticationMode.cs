namespace SelmeNex.Shared.Enums;

/// <summary>
/// Kétfaktoros hitelesítés módja.
/// </summary>
public enum ETwoFactorAuthenticationMode
{
    /// <summary>
    /// TOTP (Time-based One-Time Password)
    /// </summary>
    TimeBasedOneTimePassword = 1,

    /// <summary>
    /// Email
    /// </summary>
    Email = 2,

    /// <summary>
    /// SMS
    /// </summary>
    Sms = 3,

    /// <summary>
    /// Backup kódok
    /// </summary>
    BackupCode = 4
}
