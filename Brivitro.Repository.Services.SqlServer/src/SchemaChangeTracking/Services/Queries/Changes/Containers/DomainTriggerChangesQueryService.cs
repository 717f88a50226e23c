/*
 * Builds a deferred query of trigger changes for one update that belong to a domain container or
 * to its areas. A change qualifies when its table is linked to the domain, or to any given area,
 * under an object type stored in the tables table. It also qualifies when its database is linked
 * to the domain or an area as DATABASE or REPORTING. The query runs only when the caller
 * enumerates it.
 */
using System;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class DomainTriggerChangesQueryService : BaseService, IDomainTriggerChangesQueryService
    {
        public DomainTriggerChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        public IQueryable<TriggersChanges> GetTriggerChanges(int id, int containerId, int[] areaIds)
        {
            // The four link checks are joined by OR, so a match in any one is enough, but UpdateId
            // must equal id in every case. With an empty areaIds array both area checks match
            // nothing and only the domain links decide.
            return RepositoryContext.TriggersChanges
                .Where(x => x.UpdateId == id &&
                            (
                                RepositoryContext.AreaLinks
                                    .Where(y => areaIds.Contains(y.AreaId) && SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType))
                                    .Select(y => y.ObjectId).Contains(x.TableId)
                                ||
                                RepositoryContext.DomainLinks
                                    .Where(y => y.DomainId == containerId && SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType))
                                    .Select(y => y.ObjectId).Contains(x.TableId)
                                ||
                                RepositoryContext.AreaLinks
                                    .Where(y => areaIds.Contains(y.AreaId) && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                                    .Select(y => y.ObjectId).Contains(x.DatabaseId)
                                ||
                                RepositoryContext.DomainLinks
                                    .Where(y => y.DomainId == containerId && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                                    .Select(y => y.ObjectId).Contains(x.DatabaseId)
                            )
                    );
        }
    }
}
