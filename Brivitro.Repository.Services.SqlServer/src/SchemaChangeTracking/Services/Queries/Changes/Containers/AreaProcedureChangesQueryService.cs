/*
 * Collects the procedure changes linked to a container and its areas as a deferred query, which
 * the other two methods narrow to one update or project to update ids. A change qualifies when its
 * procedure is linked with a procedure-table object type, or when its database is linked with type
 * DATABASE or REPORTING.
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
    public class AreaProcedureChangesQueryService : BaseService, IAreaProcedureChangesQueryService, IContainerProcedureChangesQueryService
    {
        public AreaProcedureChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<ProceduresChanges> GetProcedureChangesByUpdateId(int containerId, int[] areaIds, int updateId)
        {
            return GetProcedureChanges(containerId, areaIds).Where(x => x.UpdateId == updateId);
        }
        public IQueryable<ProceduresChanges> GetProcedureChanges(int containerId, int[] areaIds)
        {
            var filterAreaIds = areaIds.Append(containerId);
            // Union merges both match paths and drops duplicates, so a change whose procedure and
            // database are both linked appears once.
            return RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(y.ObjectType))
            .Join(RepositoryContext.ProceduresChanges, y => y.ObjectId, x => x.ProcedureId, (y, x) => x)
            .Union(RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
            .Join(RepositoryContext.ProceduresChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x));
        }
        public IQueryable<int?> GetProcedureSchemaUpdateIds(int containerId, int[] areaIds)
        {
            // Update ids are not made distinct, so each matching change yields one and repeats
            // stay in.
            return GetProcedureChanges(containerId, areaIds).Select(x => x.UpdateId);
        }
    }
}
