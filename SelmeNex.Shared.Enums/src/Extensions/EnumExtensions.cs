using SelmeNex.Shared.Enums.Resources;
using System.Globalization;

namespace SelmeNex.Shared.Enums.Extensions;

/// <summary>
/// Bővítő osztály az Enum-ok kezelésének megkönnyítésére.
/// </summary>
public static class EnumExtensions
{
    private const string NameFormat = "{0}_{1}";

    /// <summary>
    /// Visszaadja a megadott kultúra szerinti megjelenítési nevet.
    /// </summary>
    /// <param name="enumValue">Enum</param>
    /// <param name="cultureInfo">CultureInfo</param>
    /// <returns>string</returns>
    public static string GetDisplayName(this Enum enumValue, CultureInfo cultureInfo)
    {
        ArgumentNullException.ThrowIfNull(enumValue, nameof(enumValue));
        string enumString = enumValue.ToString();
        // The resource key is the enum type name and member name, for example EUnit and Hour give
        // "EUnit_Hour".
        string resourceName = string.Format(NameFormat, enumValue.GetType().Name, enumString);
        // A missing resource falls back to the member name, so unlocalized values still display.
        return DisplayNames.ResourceManager.GetString(resourceName, cultureInfo) ?? enumString;
    }
}
