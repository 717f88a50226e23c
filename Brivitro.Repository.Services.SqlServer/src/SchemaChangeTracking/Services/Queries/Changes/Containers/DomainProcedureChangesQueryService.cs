/*
 * Builds deferred queries that find procedure change rows relevant to one domain and a set of
 * areas, by following DomainLinks and AreaLinks to ProceduresChanges. GetProcedureChanges holds
 * the whole matching logic. The two other methods narrow its result, either to update ids or to
 * one update. Nothing runs against the database until a caller enumerates the returned IQueryable.
 */
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class DomainProcedureChangesQueryService: BaseService, IDomainProcedureChangesQueryService
    {
        public DomainProcedureChangesQueryService(RepositoryDbContext repositoryContext):
            base(repositoryContext)
        {
        }

        /// <summary>
        /// Projects UpdateId after the union. The projection is not made distinct, so an id repeats
        /// once for each change row that carries it, and rows without an update id yield null.
        /// </summary>
        public IQueryable<int?> GetProcedureSchemaUpdateIds(int containerId, int[] areaIds)
        {
            return GetProcedureChanges(containerId, areaIds).Select(x => x.UpdateId);
        }

        public IQueryable<ProceduresChanges> GetProcedureChangesByUpdateId(int containerId, int[] areaIds, int updateId)
        {
            // The filter applies to the combined set, so rows whose UpdateId is null never match
            // any updateId.
            return GetProcedureChanges(containerId, areaIds).Where(x => x.UpdateId == updateId);
        }

        public IQueryable<ProceduresChanges> GetProcedureChanges(int containerId, int[] areaIds)
        {
            // There are four branches. Links whose object type is one stored in the procedures
            // table match a change by ProcedureId, and DATABASE or REPORTING links match every
            // change in that database by DatabaseId; each rule is applied once for the domain and
            // once for the areas. Union removes duplicates, so a change reached by several links
            // appears once. With an empty areaIds array both area branches are empty, and only
            // domain-linked changes remain.
            return (RepositoryContext.DomainLinks
                    .Where(y => y.DomainId == containerId 
                        && SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(y.ObjectType))
                    .Join(RepositoryContext.ProceduresChanges, y => y.ObjectId, x => x.ProcedureId, (y, x) => x)
                .Union(RepositoryContext.DomainLinks
                    .Where(y => y.DomainId == containerId && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                    .Join(RepositoryContext.ProceduresChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x)
                )
            .Union(RepositoryContext.AreaLinks
                    .Where(y => areaIds.Contains(y.AreaId) && SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(y.ObjectType))
                    .Join(RepositoryContext.ProceduresChanges, y => y.ObjectId, x => x.ProcedureId, (y, x) => x))
                .Union(RepositoryContext.AreaLinks
                    .Where(y => areaIds.Contains(y.AreaId) && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                    .Join(RepositoryContext.ProceduresChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x)
                ));
        }
    }
}
