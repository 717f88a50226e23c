/*
 * Describes a relationship type: id, title, code, sort position, metadata, and the IsSymmetrical
 * and IsReversed flags.
 */
using Brivitro.Application.Common.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;

public class GlossaryEntryRelationshipTypeDTO
{
    public int Id { get; set; }

    public string Title { get; set; }

    public bool IsSymmetrical { get; set; }

    public bool IsReversed { get; set; }

    public MetadataDTO Metadata { get; set; }

    public int Sort { get; set; }

    public string Code { get; set; }
}
