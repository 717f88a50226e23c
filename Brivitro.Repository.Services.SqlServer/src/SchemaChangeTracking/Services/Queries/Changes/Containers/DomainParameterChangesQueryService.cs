/*
 * Builds an unexecuted query over recorded parameter changes for one update. It keeps only changes
 * whose object belongs to the given areas or to the given domain. The single method builds the
 * filter from the context's link tables and returns it as is, so the caller decides when it runs
 * and may add further operators first.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers;

public class DomainParameterChangesQueryService : BaseService, IDomainParameterChangesQueryService
{
    public DomainParameterChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    /// <summary>
    /// A change matches when UpdateId equals id and any of four link checks passes: its procedure
    /// or report is linked by area or by domain, or its database is linked by area or by domain. An
    /// empty areaIds leaves only the domain checks able to match.
    /// </summary>
    public IQueryable<ParametersChanges> GetParameterChanges(int id, int containerId, int[] areaIds)
    {
        return RepositoryContext.ParametersChanges
            .Where(x => x.UpdateId == id
                        && (RepositoryContext.AreaLinks
                                   .Where(y => areaIds.Contains(y.AreaId)
                                               && (SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(y.ObjectType)
                                               || SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType)))
                                   .Select(y => y.ObjectId)
                                   .Contains(x.ProcedureId ?? x.ReportId.Value)
                                   || RepositoryContext.DomainLinks
                                   .Where(y => y.DomainId == containerId
                                               && (SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(y.ObjectType)
                                               || SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType)))
                                   .Select(y => y.ObjectId)
                                   .Contains(x.ProcedureId ?? x.ReportId.Value)
                               || RepositoryContext.AreaLinks
                                   .Where(y => areaIds.Contains(y.AreaId)
                                               && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                                   .Select(y => y.ObjectId)
                                   .Contains(x.DatabaseId)
                                   || RepositoryContext.DomainLinks
                                   .Where(y => y.DomainId == containerId
                                               && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                                   .Select(y => y.ObjectId)
                                   .Contains(x.DatabaseId)));
    }
}
