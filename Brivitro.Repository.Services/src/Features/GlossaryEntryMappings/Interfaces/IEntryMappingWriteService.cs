/*
 * Declares mapping writes: linking objects or entries through command objects, and deleting a
 * mapping by DTO or by integer id.
 */
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Models.Commands;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;

public interface IEntryMappingWriteService
{
    Task LinkObjects(LinkObjectsCommand cmd);
    Task LinkEntries(LinkEntriesCommand cmd);
    Task Delete(EntryMappingDTO input);
    Task Delete(int mappingId);
}
