/*
 * Declares three overloads resolving mapping object ids: two async forms returning entry id,
 * object id and class, and one synchronous form without an entry id.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

public interface IEntryMappingAttibuteService
{
    Task<(int entryId, int objectId, string objectClass)> GetMappingObjectsIds(int entryId, int objectId, string objectClass, int? elementId, string elementClass);

    (int objectId, string objectClass) GetMappingObjectsIds(int objectId, string objectClass, int? elementId, string elementClass);

    Task<(int entryId, int objectId, string objectClass)> GetMappingObjectsIds(int mappingId);
}
