/*
 * Builds a deferred query over column change rows for one update. A row is kept when its table or
 * report, or its database, is linked either to any of the given areas or to the given domain. The
 * four link checks are joined by OR, so a match in any one of them is enough. Nothing runs against
 * the database until the caller enumerates the result.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers;

public class DomainColumnChangesQueryService : BaseService, IDomainColumnChangesQueryService
{
    public DomainColumnChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    /// <summary>
    /// The id parameter is matched against UpdateId and containerId against DomainLinks.DomainId.
    /// When areaIds is empty, both area subqueries match nothing, so only domain links can keep a
    /// row.
    /// </summary>
    public IQueryable<ColumnsChanges> GetColumnChanges(int id, int containerId, int[] areaIds)
    {
        // Table and report links are compared with TableId, falling back to ReportId, and count
        // only for object types in the shared table or report type lists. Database links require
        // type DATABASE or REPORTING and compare with DatabaseId, where a null becomes -1. For
        // example, a row with TableId null, ReportId 7 and DatabaseId 3 is kept by an area link to
        // object 7 of a report type, or by a domain link to object 3 of type DATABASE.
        return RepositoryContext
            .ColumnsChanges
            .Where(x => x.UpdateId == id
                            && (RepositoryContext
                                    .AreaLinks
                                    .Where(y => areaIds.Contains(y.AreaId)
                                                    && (SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType)
                                                            || SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType))
                                          )
                                    .Select(y => y.ObjectId)
                                    .Contains(x.TableId ?? x.ReportId.Value)
                                || RepositoryContext
                                    .DomainLinks
                                    .Where(y => y.DomainId == containerId && (SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType)
                                                                    || SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType))
                                           )
                                    .Select(y => y.ObjectId)
                                    .Contains(x.TableId ?? x.ReportId.Value)
                                || RepositoryContext
                                        .AreaLinks
                                        .Where(y => areaIds.Contains(y.AreaId)
                                                            && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING"))
                                         )
                                        .Select(y => y.ObjectId)
                                        .Contains(x.DatabaseId ?? -1)
                                || RepositoryContext
                                        .DomainLinks
                                        .Where(y => y.DomainId == containerId && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")) )
                                        .Select(y => y.ObjectId)
                                        .Contains(x.DatabaseId ?? -1)));
    }
}
