/*
 * Builds deferred queries over TablesChanges for one domain plus a set of areas, using DomainLinks
 * and AreaLinks to decide which table changes belong. GetTableChanges holds the union of link
 * paths. The update-id and by-update methods compose on it without running it, and execution waits
 * until the caller enumerates.
 */
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class DomainTableChangesQueryService: BaseService, IDomainTableChangesQueryService
    {
        public DomainTableChangesQueryService(RepositoryDbContext repositoryContext):
            base(repositoryContext)
        {
        }

        /// <summary>
        /// Yields one UpdateId per matching change row, so repeated ids and nulls are possible.
        /// Callers wanting unique ids must dedupe.
        /// </summary>
        public IQueryable<int?> GetTableSchemaUpdateIds(int containerId, int[] areaIds)
        {
            return GetTableChanges(containerId, areaIds).Select(x => x.UpdateId);
        }

        public IQueryable<TablesChanges> GetTableChangesByUpdateId(int containerId, int[] areaIds, int updateId)
        {
            // Rows lacking an UpdateId cannot equal updateId, so they are excluded.
            return GetTableChanges(containerId, areaIds).Where(x => x.UpdateId == updateId);
        }

        public IQueryable<TablesChanges> GetTableChanges(int containerId, int[] areaIds)
        {
            // Four joined branches are combined. Table-type links join on TableId, and DATABASE or
            // REPORTING links join on DatabaseId to take in all of that database's table changes;
            // each applies to the domain's links and to the areas' links. Union collapses rows
            // found by more than one branch. With an empty areaIds array only the two domain
            // branches can return rows.
            return (RepositoryContext.DomainLinks
                    .Where(y => y.DomainId == containerId 
                        && SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType))
                    .Join(RepositoryContext.TablesChanges, y => y.ObjectId, x => x.TableId, (y, x) => x)
                .Union(RepositoryContext.DomainLinks
                    .Where(y => y.DomainId == containerId && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                    .Join(RepositoryContext.TablesChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x)
                )
            .Union(RepositoryContext.AreaLinks
                .Where(y => areaIds.Contains(y.AreaId) && SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType))
                .Join(RepositoryContext.TablesChanges, y => y.ObjectId, x => x.TableId, (y, x) => x))
            .Union(RepositoryContext.AreaLinks
                .Where(y => areaIds.Contains(y.AreaId) && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                .Join(RepositoryContext.TablesChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x)
            ));
        }
    }
}
