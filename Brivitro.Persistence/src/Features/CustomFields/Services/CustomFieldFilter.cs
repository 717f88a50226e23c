namespace Brivitro.Persistence.Features.CustomFields.Services;

/// <summary>
/// A condition on one custom field column (Field1 ... Field100): with <see cref="IsRequired"/> the field must hold
/// a value; with <see cref="CustomFieldValues"/> given, the value must be one of them.
/// </summary>
public class CustomFieldFilter
{
    public string CustomFieldName { get; set; }
    public List<string> CustomFieldValues { get; set; } = new();
    public bool IsRequired { get; set; }
}
