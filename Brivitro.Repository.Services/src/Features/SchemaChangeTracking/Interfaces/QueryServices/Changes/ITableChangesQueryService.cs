/*
 * Declares an asynchronous fetch of table changes for an id, materialized as a List.
 * processedObjectId is optional and defaults to null.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface ITableChangesQueryService
    {
        Task<List<TablesChanges>> GetTableChanges(int id, int? processedObjectId = null);
    }
}
