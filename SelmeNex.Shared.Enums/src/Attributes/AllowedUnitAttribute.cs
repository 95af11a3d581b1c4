namespace SelmeNex.Shared.Enums.Attributes;

/// <summary>
/// Engedélyezett mértékegység attribútum.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class AllowedUnitAttribute : Attribute
{
    /// <summary>
    /// At most one of the two fields is set. Both are null when the attribute is used without an
    /// argument.
    /// </summary>
    private readonly EUnitCategory? _category;
    private readonly EUnit? _unit;

    /// <summary>
    /// Alapértelmezett konstruktor.
    /// </summary>
    public AllowedUnitAttribute()
    {
        _category = null;
        _unit = null;
    }

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="category"></param>
    public AllowedUnitAttribute(EUnitCategory category)
    {
        // Setting a category means any unit of that category is accepted, while _unit stays null.
        _category = category;
        _unit = null;
    }

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="unit"></param>
    public AllowedUnitAttribute(EUnit unit)
    {
        // Setting a unit pins the feature to that exact unit, and then no category is recorded.
        _category = null;
        _unit = unit;
    }

    /// <summary>
    /// Mértékegység kategória.
    /// </summary>
    public EUnitCategory? Category { get { return _category; } }

    /// <summary>
    /// Mértékegység.
    /// </summary>
    public EUnit? Unit { get { return _unit; } }
}
