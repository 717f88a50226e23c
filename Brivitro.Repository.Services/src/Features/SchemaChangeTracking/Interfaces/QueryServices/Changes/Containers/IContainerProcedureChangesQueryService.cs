/*
 * Declares deferred queries over procedure changes in one container, restricted to the given area
 * ids. They return the schema update ids involved, all matching changes, or only the changes of
 * one update.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers
{
    public interface IContainerProcedureChangesQueryService
    {
        /// <summary>
        /// Elements are int?, so callers must handle null entries in the sequence.
        /// </summary>
        IQueryable<int?> GetProcedureSchemaUpdateIds(int containerId, int[] areaIds);

        IQueryable<ProceduresChanges> GetProcedureChanges(int containerId, int[] areaIds);

        IQueryable<ProceduresChanges> GetProcedureChangesByUpdateId(int containerId, int[] areaIds, int updateId);
    }
}
