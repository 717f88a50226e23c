/*
 * Returns the report changes reachable from a container and its areas as a composable query. A
 * change is found through links on the report itself or through DATABASE or REPORTING links on its
 * database.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class AreaReportChangesQueryService : BaseService, IAreaReportChangesQueryService, IContainerReportChangesQueryService
    {
        public AreaReportChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<ReportsChanges> GetReportChangesByUpdateId(int containerId, int[] areaIds, int updateId)
        {
            // The update filter is added to the unexecuted union, and nothing runs until the
            // caller enumerates the result.
            return GetReportChanges(containerId, areaIds).Where(x => x.UpdateId == updateId);
        }
        public IQueryable<ReportsChanges> GetReportChanges(int containerId, int[] areaIds)
        {
            // Appending containerId lets the container's own links count like an area's, so
            // containerId 7 with areaIds {1} gives the match set {1, 7}.
            var filterAreaIds = areaIds.Append(containerId);
            return RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType))
            .Join(RepositoryContext.ReportsChanges, y => y.ObjectId, x => x.ReportId, (y, x) => x)
            .Union(RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
            .Join(RepositoryContext.ReportsChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x));
        }
        public IQueryable<int?> GetReportSchemaUpdateIds(int containerId, int[] areaIds)
        {
            // Yields one nullable update id per matching change, with no deduplication.
            return GetReportChanges(containerId, areaIds).Select(x => x.UpdateId);
        }
    }
}
