/*
 * Declares entry type and parent updates; the parent id is nullable.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

public interface IEntryUpdateService
{
    Task UpdateType(int entryId, int typeId);
    Task UpdateParent(int entryId, int? parentId, int glossaryId);
}
