/*
 * Describes one custom field definition as returned to callers: init-only properties, type and
 * definition as plain strings, plus the visibility flags.
 */
namespace Brivitro.Persistence.Features.CustomFields.Models;

public class CustomFieldDefinitionResponse
{
    public int Id { get; init; }
    public string Title { get; init; }
    public string Type { get; init; }
    public string Definition { get; init; }
    public string Format { get; init; }
    public string Description { get; init; }
    public bool Pinned { get; init; }
    public int OrdinalPosition { get; init; }
    public string FieldName { get; init; }
    public bool IsClassificationCF { get; init; }
    public CustomFieldVisibilityModel Visibilities { get; init; }
}
