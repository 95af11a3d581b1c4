namespace SelmeNex.Shared.Enums;

/// <summary>
/// Kategóriák a mennyiségekhez.
/// </summary>
public enum EUnitCategory
{
    /// <summary>
    /// Darab.
    /// </summary>
    Quantity = 1,

    /// <summary>
    /// Adatméret.
    /// </summary>
    DataSize = 2,

    /// <summary>
    /// Idő.
    /// </summary>
    Time = 3,

    /// <summary>
    /// Pénzérték.
    /// </summary>
    Currency = 4
}
