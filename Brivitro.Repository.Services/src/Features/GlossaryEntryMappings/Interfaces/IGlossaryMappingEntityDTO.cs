/*
 * Describes a DTO with a settable integer Id and a settable sequence of glossary entry DTOs.
 */
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;

public interface IGlossaryMappingEntityDTO
{
    int Id { get; set; }
    IEnumerable<GlossaryEntryDTO> GlossaryEntries { get; set; }
}
