namespace SelmeNex.Shared.Enums.Attributes;

/// <summary>
/// Mennyiség kategória attribútum.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class UnitCategoryAttribute : Attribute
{
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="category"></param>
    public UnitCategoryAttribute(EUnitCategory category)
    {
        // The category is required, and EUnitCategoryExtensions reads it once at startup to group
        // units.
        Category = category;
    }

    /// <summary>
    /// Mértékegység kategória.
    /// </summary>
    public EUnitCategory Category { get; }
}
