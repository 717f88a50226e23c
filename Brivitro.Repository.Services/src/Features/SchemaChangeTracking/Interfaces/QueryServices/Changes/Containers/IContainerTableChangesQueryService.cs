/*
 * Declares deferred queries over table changes in one container, restricted to area ids. They
 * return the schema update ids involved, all matching changes, or the changes of a single update.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers
{
    public interface IContainerTableChangesQueryService
    {
        /// <summary>
        /// Elements are nullable ints, so callers must allow for null entries.
        /// </summary>
        IQueryable<int?> GetTableSchemaUpdateIds(int containerId, int[] areaIds);

        IQueryable<TablesChanges> GetTableChanges(int containerId, int[] areaIds);

        IQueryable<TablesChanges> GetTableChangesByUpdateId(int containerId, int[] areaIds, int updateId);
    }
}
