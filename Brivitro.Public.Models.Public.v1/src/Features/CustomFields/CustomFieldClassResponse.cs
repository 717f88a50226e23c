/*
 * Describes a custom field class by id, name and code, with Metadata starting as a new
 * MetadataResponse rather than null.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.CustomFields;

public sealed class CustomFieldClassResponse
{
    public int Id { get; init; }

    public string Name { get; init; }

    public string Code { get; init; }

    public MetadataResponse Metadata { get; init; } = new();
}
