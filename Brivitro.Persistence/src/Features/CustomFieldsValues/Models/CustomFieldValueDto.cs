/*
 * Carries one custom field value: its id, custom field, owning object's type and id, and the
 * value.
 */
namespace Brivitro.Persistence.Features.CustomFieldsValues.Models;

public sealed record CustomFieldValueDto
{
    public int Id { get; init; }

    public int CustomFieldId { get; init; }

    public string ObjectType { get; init; }

    public int ObjectId { get; init; }

    public string Value { get; init; }
}
