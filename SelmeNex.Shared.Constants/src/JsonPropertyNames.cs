namespace SelmeNex.Shared.Constants;

/// <summary>
/// Wire-protocol JSON property names.
/// </summary>
public static class JsonPropertyNames
{
    /// <summary>
    /// JSON property name carrying a concrete-type discriminator.
    /// </summary>
    public const string TypeDiscriminator = "type";
}
