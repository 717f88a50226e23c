/*
 * Pairs a value with its display name; the one-argument constructor reuses the value as the
 * display name, and the parameterless one leaves both null.
 */
namespace Brivitro.Persistence.Common.Models;

public class ValueNameDTO
{
    public string Value { get; set; }
    public string DisplayName { get; set; }

    public ValueNameDTO()
    {
    }

    public ValueNameDTO(string value)
    {
        Value = value;
        DisplayName = value;
    }

    public ValueNameDTO(string value, string displayName)
    {
        Value = value;
        DisplayName = displayName;
    }
}
