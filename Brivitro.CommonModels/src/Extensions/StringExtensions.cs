namespace Brivitro.CommonModels.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// "field1" becomes "Field1" (the property name of a custom field column); null and "" come back unchanged.
    /// </summary>
    public static string FirstLetterToUpper(this string value)
        => string.IsNullOrEmpty(value) ? value : char.ToUpperInvariant(value[0]) + value[1..];
}
