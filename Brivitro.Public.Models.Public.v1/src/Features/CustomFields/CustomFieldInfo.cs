/*
 * A single name and value pair, such as those built by CustomFieldCollection.From.
 */
namespace Brivitro.Public.Models.Public.v1.Features.CustomFields;

public class CustomFieldInfo
{
    public string Name { get; init; }

    public string Value { get; init; }
}
