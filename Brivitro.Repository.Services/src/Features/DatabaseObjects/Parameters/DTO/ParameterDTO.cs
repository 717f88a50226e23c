/*
 * Holds the flattened view of a procedure or report parameter, filled by ParameterDTOBuilder, and
 * exposes glossary entries through IGlossaryMappingEntityDTO.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;

public class ParameterDTO : IGlossaryMappingEntityDTO
{
    public int Id { get; set; }
    /// <summary>
    /// Set by ParameterDTOBuilder to the procedure id, else the report id, else -1.
    /// </summary>
    public int ParentObjectId { get; set; }
    public BaseObjectDTO ParentObject { get; set; }
    public int OrdinalPosition { get; set; }
    public string ParameterMode { get; set; }
    public string Name { get; set; }
    public string Datatype { get; set; }
    public string DataLength { get; set; }
    public string Status { get; set; }
    /// <summary>
    /// Description carries only the plain text form, the same type as DescriptionSource.
    /// </summary>
    public PlainDescriptionDTO Description { get; set; }
    public PlainDescriptionDTO DescriptionSource { get; set; }
    public CustomFieldDTO[] CustomFields { get; set; }
    public MetadataDTO Metadata { get; set; }
    public string DisplayName { get; set; }
    public ValueNameDTO Class { get; set; }
    public ValueNameDTO Source { get; set; }
    /// <summary>
    /// Not filled by ParameterDTOBuilder; left for other code to set.
    /// </summary>
    public virtual IEnumerable<GlossaryEntryDTO> GlossaryEntries { get; set; }
}
