/*
 * Declares an asynchronous fetch of table changes for an id and a processed object id,
 * materialized as a List.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IChildObjectTableChangesQueryService
    {
        Task<List<TablesChanges>> GetTableChanges(int id, int processedObjectId);
    }
}
