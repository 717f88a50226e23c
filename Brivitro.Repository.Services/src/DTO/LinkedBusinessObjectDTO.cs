/*
 * Carries a linked object's id, display name, importance flag, class, entry type, custom fields,
 * description and metadata as settable properties with no logic.
 */
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Application.Common.Models;

namespace Brivitro.Repository.Services.DTO;
public class LinkedBusinessObjectDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public bool IsImportant { get; set; }
    public ValueNameDTO Class { get; set; }
    public GlossaryTermTypeDTO EntryType { get; set; }
    public CustomFieldDTO[] CustomFields { get; set; }
    public DescriptionDTO Description { get; set; }
    public MetadataDTO Metadata { get; set; }
}
