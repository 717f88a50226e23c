/*
 * Input for creating a relationship from a source entry to a destination entry, with a type and a
 * comment.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;

public class EntryRelationshipCreateDTO
{
    public int SourceId { get; set; }

    public int DestinationId { get; set; }

    public int TypeId { get; set; }

    public string Comment { get; set; }
}
