/*
 * Describes a glossary entry type by id, title, code and list name, with Metadata starting as a
 * new MetadataResponse.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

public class GlossaryEntryTypeResponse
{
    public int Id { get; init; }

    public string Title { get; init; }

    public string Code { get; init; }

    public string ListName { get; init; }

    public MetadataResponse Metadata { get; init; } = new();
}
