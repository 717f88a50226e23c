/*
 * Works out which object a glossary entry mapping points at. An element id and class, when
 * present, take the place of the object id and class. The synchronous overload holds this rule,
 * and the first async overload passes the given entry id through unchanged around it. The id-based
 * overload applies the same fallback to a row read from GlossaryMappings.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;
public class EntryMappingAttibuteService : BaseService, IEntryMappingAttibuteService
{
    public EntryMappingAttibuteService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task<(int entryId, int objectId, string objectClass)> GetMappingObjectsIds(int entryId, int objectId, string objectClass, int? elementId, string elementClass)
    {
        var (newObjectId, newObjectClass) = GetMappingObjectsIds(objectId, objectClass, elementId, elementClass);
        return Task.FromResult((EntryId: entryId, ObjectId: newObjectId, ObjectClass: newObjectClass));
    }

    public (int objectId, string objectClass) GetMappingObjectsIds(int objectId, string objectClass, int? elementId, string elementClass)
    {
        // Example: objectId 7 with elementId null gives 7, and elementId 12 gives 12. The id and
        // the class fall back separately, so an element id with a null element class yields the
        // element id paired with the object class.
        return (ObjectId: elementId ?? objectId, ObjectClass: elementClass ?? objectClass);
    }

    public async Task<(int entryId, int objectId, string objectClass)> GetMappingObjectsIds(int mappingId)
    {
        var mapping = await RepositoryContext.GlossaryMappings.FirstOrDefaultAsync(x => x.MappingId == mappingId);
        // A missing mapping gives -1, -1 and an empty class instead of throwing.
        if (mapping == null) return (EntryId: -1, ObjectId: -1, ObjectClass: string.Empty);
        return (EntryId: mapping?.TermId ?? -1, ObjectId: mapping?.ElementId ?? mapping.ObjectId, ObjectClass: mapping?.ElementType ?? mapping.ObjectType);
    }
}
