using System.Collections.Frozen;
using System.Globalization;

namespace SelmeNex.Shared.Enums.Extensions;

/// <summary>
/// Bővítő osztály a ELanguage enumhoz.
/// </summary>
public static class ELanguageExtensions
{
    /// <summary>
    /// Separate from the user-interface set so the two lists can differ, even though they hold the
    /// same languages now.
    /// </summary>
    private static readonly FrozenSet<ELanguage> _artificialIntelligenceLanguages =
        new HashSet<ELanguage>
        {
            ELanguage.English,
            ELanguage.Hungarian,
            ELanguage.Arabic
        }.ToFrozenSet();

    private static readonly FrozenSet<ELanguage> _userInterfaceLanguages =
        new HashSet<ELanguage>
        {
            ELanguage.English,
            ELanguage.Hungarian,
            ELanguage.Arabic
        }.ToFrozenSet();

    /// <summary>
    /// Every language needs an entry here, or GetCode and GetCultureInfo throw for it.
    /// </summary>
    private static readonly FrozenDictionary<ELanguage, string> _languageCodes =
        new Dictionary<ELanguage, string>
        {
            [ELanguage.English] = "en-GB",
            [ELanguage.Hungarian] = "hu-HU",
            [ELanguage.Arabic] = "ar-SA"
        }.ToFrozenDictionary();

    /// <summary>
    /// Az adott nyelv mesterséges intelligencia szövegeinek tartalmazásáért felelős?
    /// </summary>
    /// <param name="language">ELanguage</param>
    /// <returns>bool</returns>
    public static bool IsArtificialIntelligence(this ELanguage language) => _artificialIntelligenceLanguages.Contains(language);

    /// <summary>
    /// Az adott nyelv felhasználói felület szövegeinek tartalmazásáért felelős?
    /// </summary>
    /// <param name="language">ELanguage</param>
    /// <returns>bool</returns>
    public static bool IsUserInterface(this ELanguage language) => _userInterfaceLanguages.Contains(language);

    /// <summary>
    /// Visszatérési értéke a nyelv kódja.
    /// </summary>
    /// <param name="language">ELanguage</param>
    /// <returns>string</returns>
    public static string GetCode(this ELanguage language)
    {
        if (_languageCodes.TryGetValue(language, out string? value))
        {
            return value;
        }

        // A new ELanguage member without a code fails here at runtime, not at compile time.
        throw new ArgumentOutOfRangeException(nameof(language), language,
            "A nyelvnek nincs definiálva a kódja.");
    }

    /// <summary>
    /// Visszatérési értéke a nyelv kulturális információja.
    /// </summary>
    /// <param name="language">ELanguage</param>
    /// <returns>CultureInfo</returns>
    public static CultureInfo GetCultureInfo(this ELanguage language) => new(language.GetCode());
}
