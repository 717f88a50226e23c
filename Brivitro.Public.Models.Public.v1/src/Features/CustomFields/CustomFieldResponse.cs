/*
 * Full description of one custom field: id, name, title, code, description, type, format,
 * definition and allowed values, with its class, visibility flags and metadata nested as
 * sub-objects.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.CustomFields;

public sealed class CustomFieldResponse
{
    public int Id { get; init; }

    public string Name { get; init; }

    public string Title { get; init; }

    public string Code { get; init; }

    public string Description { get; init; }

    public string Type { get; init; }

    public string Format { get; init; }

    public string Definition { get; init; }

    /// <summary>
    /// Values has no initializer and stays null unless set, unlike the three nested objects below,
    /// which start as new instances.
    /// </summary>
    public IEnumerable<string> Values { get; init; }

    public CustomFieldClassResponse Class { get; init; } = new();

    public CustomFieldVisibilityResponse Visibility { get; init; } = new();

    public MetadataResponse Metadata { get; init; } = new();
}
