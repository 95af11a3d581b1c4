using SelmeNex.Shared.Enums.Extensions;
using System.Globalization;

namespace SelmeNex.Shared.Enums.Helpers;

/// <summary>
/// Segédosztály a nyelvekkel kapcsolatos műveletekhez.
/// </summary>
public static class LanguageHelper
{
    /// <summary>
    /// Visszaadja a jelenlegi felhasználói felület nyelvét.
    /// </summary>
    /// <returns>ELanguage</returns>
    public static ELanguage GetCurrentUICultureLanguage()
    {
        // Matching is on the language part of the culture, so a UI culture of plain "en" or
        // "en-US" finds English.
        string currentUICultureName = CultureInfo.CurrentUICulture.Name;
        foreach (ELanguage language in Enum.GetValues<ELanguage>())
        {
            if (language.IsUserInterface() &&
                           language.GetCultureInfo().TwoLetterISOLanguageName == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                return language;
            }
        }

        // Reached whenever the current UI culture's language is not one of the user-interface
        // languages.
        throw new InvalidOperationException("A jelenlegi felhasználói felület nyelve (" +
                currentUICultureName + ") nem támogatott.");
    }
}
