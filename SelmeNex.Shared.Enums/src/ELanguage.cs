namespace SelmeNex.Shared.Enums;

/// <summary>
/// Rendszerben megengedett nyelvek.
/// </summary>
public enum ELanguage
{
    /// <summary>
    /// Angol.
    /// </summary>
    English = 1,

    /// <summary>
    /// Magyar.
    /// </summary>
    Hungarian = 2,

    /// <summary>
    /// Arab.
    /// </summary>
    Arabic = 3
}
