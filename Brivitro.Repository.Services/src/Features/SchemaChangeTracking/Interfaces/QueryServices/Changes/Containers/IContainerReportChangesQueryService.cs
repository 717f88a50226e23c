/*
 * Declares deferred queries over report changes in one container, restricted to area ids. They
 * return the schema update ids involved, all matching changes, or the changes of one update.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers
{
    public interface IContainerReportChangesQueryService
    {
        /// <summary>
        /// Elements are nullable ints, so null entries can appear and must be handled.
        /// </summary>
        IQueryable<int?> GetReportSchemaUpdateIds(int containerId, int[] areaIds);

        IQueryable<ReportsChanges> GetReportChanges(int containerId, int[] areaIds);

        IQueryable<ReportsChanges> GetReportChangesByUpdateId(int containerId, int[] areaIds, int updateId);
    }
}
