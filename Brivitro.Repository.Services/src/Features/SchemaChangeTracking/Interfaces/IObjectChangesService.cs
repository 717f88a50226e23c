/*
 * Declares an asynchronous lookup of the object changes recorded in one schema update, selected by
 * update id and processed object id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces
{
    public interface IObjectChangesService
    {
        Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedObjectId);
    }
}
