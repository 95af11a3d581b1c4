namespace SelmeNex.Shared.Enums;

/// <summary>
/// A felhasználó neme.
/// </summary>
public enum EGender
{
    /// <summary>
    /// Férfi.
    /// </summary>
    Male = 1,

    /// <summary>
    /// Nő.
    /// </summary>
    Female = 2
}
