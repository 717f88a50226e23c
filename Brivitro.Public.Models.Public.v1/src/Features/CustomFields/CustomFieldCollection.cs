/*
 * Turns raw strings into an ordered list of named custom fields, dropping blank entries and naming
 * the rest by their position among the values kept.
 */
namespace Brivitro.Public.Models.Public.v1.Features.CustomFields;

public sealed record CustomFieldCollection(IReadOnlyList<CustomFieldInfo> Fields)
{
    public static CustomFieldCollection From(string[] fields)
    {
        var customFields = new List<CustomFieldInfo>();

        // Null, empty and whitespace entries are removed before numbering, so names have no gaps:
        // ["a", " ", "b"] gives field1=a and field2=b; a null array throws ArgumentNullException
        // from Where.
        var nonEmptyFields = fields
            .Where(field => !string.IsNullOrWhiteSpace(field))
            .ToList();

        for (var i = 0; i < nonEmptyFields.Count; i++)
        {
            customFields.Add(new()
            {
                Name = $"field{i + 1}",
                Value = nonEmptyFields[i]
            });
        }

        // If no entry is non-blank, Fields is an empty list.
        return new(customFields);
    }
}
