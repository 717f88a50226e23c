namespace Brivitro.CommonModels.Models.Features.CustomFields;

/// <summary>
/// A custom field's id and title (projected from the custom field definition).
/// </summary>
public class CustomFieldSimpleResponse
{
    public int CustomFieldId { get; set; }
    public string Title { get; set; }
}
