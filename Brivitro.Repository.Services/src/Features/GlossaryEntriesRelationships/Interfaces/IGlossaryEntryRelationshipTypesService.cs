/*
 * Declares a read of relationship type DTOs; the nullable reversed flag defaults to null, so
 * callers can omit it.
 */
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;

public interface IGlossaryEntryRelationshipTypesService
{
    Task<IEnumerable<GlossaryEntryRelationshipTypeDTO>> GetObjectsAsync(bool? reversed = null);
}
