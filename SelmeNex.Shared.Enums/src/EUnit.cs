using SelmeNex.Shared.Enums.Attributes;

namespace SelmeNex.Shared.Enums;

/// <summary>
/// Mértékegységek, pénzegységek és tokenek.
/// </summary>
public enum EUnit
{
    /// <summary>
    /// Darab.
    /// </summary>
    [UnitCategory(EUnitCategory.Quantity)]
    Piece = 1,

    /// <summary>
    /// Bájt.
    /// </summary>
    [UnitCategory(EUnitCategory.DataSize)]
    Byte = 2,

    /// <summary>
    /// Kilobájt.
    /// </summary>
    [UnitCategory(EUnitCategory.DataSize)]
    Kilobyte = 3,

    /// <summary>
    /// Megabájt.
    /// </summary>
    [UnitCategory(EUnitCategory.DataSize)]
    Megabyte = 4,

    /// <summary>
    /// Gigabájt.
    /// </summary>
    [UnitCategory(EUnitCategory.DataSize)]
    Gigabyte = 5,

    /// <summary>
    /// Terabájt.
    /// </summary>
    [UnitCategory(EUnitCategory.DataSize)]
    Terabyte = 6,

    /// <summary>
    /// Másodperc.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Second = 7,

    /// <summary>
    /// Perc.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Minute = 8,

    /// <summary>
    /// Óra.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Hour = 9,

    /// <summary>
    /// Nap.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Day = 10,

    /// <summary>
    /// Hét.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Week = 11,

    /// <summary>
    /// Hónap.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Month = 12,

    /// <summary>
    /// Év.
    /// </summary>
    [UnitCategory(EUnitCategory.Time)]
    Year = 13,

    /// <summary>
    /// Euró.
    /// </summary>
    [UnitCategory(EUnitCategory.Currency)]
    EUR = 14,

    /// <summary>
    /// Forint.
    /// </summary>
    [UnitCategory(EUnitCategory.Currency)]
    HUF = 15,

    /// <summary>
    /// Dollár.
    /// </summary>
    [UnitCategory(EUnitCategory.Currency)]
    USD = 16,

    /// <summary>
    /// Token.
    /// </summary>
    [UnitCategory(EUnitCategory.Quantity)]
    Token = 17,
}
