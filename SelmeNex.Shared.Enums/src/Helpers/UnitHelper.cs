using SelmeNex.Shared.Enums.Extensions;

namespace SelmeNex.Shared.Enums.Helpers;

/// <summary>
/// Segédosztály a mértékegység kategóriákkal kapcsolatos műveletekhez.
/// </summary>
public static class UnitHelper
{
    /// <summary>
    /// Visszaadja a pénznem kategóriájú mértékegységeket.
    /// </summary>
    /// <returns>IEnumerable&lt;EUnit&gt;</returns>
    public static IEnumerable<EUnit> GetCurrencies() => EUnitCategory.Currency.GetCategoryUnits();

    /// <summary>
    /// Visszaadja az adatméret kategóriájú mértékegységeket.
    /// </summary>
    /// <returns>IEnumerable&lt;EUnit&gt;</returns>
    public static IEnumerable<EUnit> GetDataSizes() => EUnitCategory.DataSize.GetCategoryUnits();

    /// <summary>
    /// Visszaadja a mennyiség kategóriájú mértékegységeket.
    /// </summary>
    /// <returns>IEnumerable&lt;EUnit&gt;</returns>
    public static IEnumerable<EUnit> GetQuantities() => EUnitCategory.Quantity.GetCategoryUnits();

    /// <summary>
    /// Visszaadja az idő kategóriájú mértékegységeket.
    /// </summary>
    /// <returns>IEnumerable&lt;EUnit&gt;</returns>
    public static IEnumerable<EUnit> GetTimes() => EUnitCategory.Time.GetCategoryUnits();
}
