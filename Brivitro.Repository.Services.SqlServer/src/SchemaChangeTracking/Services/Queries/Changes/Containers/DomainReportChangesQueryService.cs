/*
 * Builds deferred queries that collect report change rows linked to a domain or to any of several
 * areas, through DomainLinks and AreaLinks joined to ReportsChanges. GetReportChanges defines the
 * matching set. GetReportSchemaUpdateIds projects that set, and GetReportChangesByUpdateId filters
 * it. Each returns an unexecuted IQueryable, so callers can keep composing before the database is
 * hit.
 */
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class DomainReportChangesQueryService: BaseService, IDomainReportChangesQueryService
    {
        public DomainReportChangesQueryService(RepositoryDbContext repositoryContext):
            base(repositoryContext)
        {
        }

        /// <summary>
        /// Update ids are not deduplicated here. A report update touching three report rows yields
        /// its id three times, and changes with no update id give null.
        /// </summary>
        public IQueryable<int?> GetReportSchemaUpdateIds(int containerId, int[] areaIds)
        {
            return GetReportChanges(containerId, areaIds).Select(x => x.UpdateId);
        }

        public IQueryable<ReportsChanges> GetReportChangesByUpdateId(int containerId, int[] areaIds, int updateId)
        {
            // The equality test drops rows with a null UpdateId.
            return GetReportChanges(containerId, areaIds).Where(x => x.UpdateId == updateId);
        }

        public IQueryable<ReportsChanges> GetReportChanges(int containerId, int[] areaIds)
        {
            // A change row enters the set if a report-type link matches its ReportId, or if a
            // DATABASE or REPORTING link matches its DatabaseId. Each rule is checked both for
            // links on the domain and for links on the listed areas. Union keeps one copy of a row
            // reached through several paths, for example a report linked directly and also through
            // its database. An empty areaIds array contributes nothing from AreaLinks.
            return (RepositoryContext.DomainLinks
                    .Where(y => y.DomainId == containerId 
                        && SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType))
                    .Join(RepositoryContext.ReportsChanges, y => y.ObjectId, x => x.ReportId, (y, x) => x)
                .Union(RepositoryContext.DomainLinks
                    .Where(y => y.DomainId == containerId && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                    .Join(RepositoryContext.ReportsChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x)
                )
            .Union(RepositoryContext.AreaLinks
                    .Where(y => areaIds.Contains(y.AreaId) && SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType))
                    .Join(RepositoryContext.ReportsChanges, y => y.ObjectId, x => x.ReportId, (y, x) => x))
                .Union(RepositoryContext.AreaLinks
                    .Where(y => areaIds.Contains(y.AreaId) && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                    .Join(RepositoryContext.ReportsChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x)
                ));
        }
    }
}
