/*
 * Builds a deferred query for the parameter changes of one update that belong to a container or
 * any of the given areas. A change matches either through a link on its procedure or report, or
 * through a DATABASE or REPORTING link on its database.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class AreaParameterChangesQueryService : BaseService, IAreaParameterChangesQueryService, IContainerParameterChangesQueryService
    {
        public AreaParameterChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<ParametersChanges> GetParameterChanges(int id, int containerId, int[] areaIds)
        {
            // The container id joins the area list as one more area to match, so areaIds {2, 3}
            // with containerId 5 filter on {2, 3, 5}, and an empty array still matches the
            // container's own links.
            var filterAreaIds = areaIds.Append(containerId);
            return RepositoryContext.ParametersChanges.Where(x => x.UpdateId == id &&
            (RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && (Shared.Enums.SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(y.ObjectType)
            || Shared.Enums.SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType))).Select(y => y.ObjectId).Contains((x.ProcedureId ?? x.ReportId).Value)
            || RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING"))).Select(y => y.ObjectId).Contains(x.DatabaseId)));
        }
    }
}
