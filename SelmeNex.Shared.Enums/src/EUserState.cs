namespace SelmeNex.Shared.Enums;

/// <summary>
/// A felhasználó állapota.
/// </summary>
public enum EUserState
{
    /// <summary>
    /// Regisztrált (#Default).
    /// </summary>
    Registered = 1,

    /// <summary>
    /// Aktív.
    /// </summary>
    Active = 2,

    /// <summary>
    /// Kitiltva.
    /// </summary>
    Banned = 3
}
