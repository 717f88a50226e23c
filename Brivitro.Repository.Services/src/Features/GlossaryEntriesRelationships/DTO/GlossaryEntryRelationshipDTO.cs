/*
 * A relationship seen from one entry. RelatedGlossaryEntryId and RelatedGlossaryEntry name the
 * other end, which is the source or the destination depending on which builder method produced it.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;

public class GlossaryEntryRelationshipDTO
{
    public int Id { get; set; }

    public string DisplayName { get; set; }

    public int RelatedGlossaryEntryId { get; set; }

    public GlossaryEntryDTO RelatedGlossaryEntry { get; set; }

    public int TypeId { get; set; }

    public GlossaryEntryRelationshipTypeDTO Type { get; set; }

    public PlainDescriptionDTO Comment { get; set; }

    public MetadataDTO Metadata { get; set; }
}
