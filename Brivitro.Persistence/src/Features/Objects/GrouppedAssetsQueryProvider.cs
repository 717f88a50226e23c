/*
 * Returns a query for one object type group by picking the matching per-type query provider and
 * asking it for a base query projected to the caller's result type. Groups that span two kinds of
 * object (Program, Term, BusinessDomain, DataDomain) join two providers' queries with Concat, so
 * both providers must project to the same TResult. The result is a deferred IQueryable that
 * nothing here enumerates, so the caller can still add filtering, ordering or paging before it
 * runs.
 */
using Brivitro.Persistence.Features.Objects.Interfaces;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;
using Brivitro.Shared.Enums;
using System.Linq.Expressions;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.DataSources;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Persistence.Features.Triggers;

namespace Brivitro.Persistence.Features.Objects;

/// <summary>
/// Keeps no state besides the injected providers, so one instance can serve repeated calls for
/// different groups.
/// </summary>
internal class GrouppedAssetsQueryProvider : IGrouppedAssetsQueryProvider
{
    /// <summary>
    /// There is one provider per object kind. Most are consulted for a single group, while the
    /// columns, domains and area providers each serve two groups.
    /// </summary>
    private IDataSetsQueryProvider _dataSetsQueryProvider;
    private IReportsQueryProvider _reportsQueryProvider;
    private IGlossaryEntriesQueryProvider _glossaryEntriesQueryProvider;
    private IGlossariesQueryProvider _glossariesQueryProvider;
    private IDataSourceQueryProvider _dataSourceQueryProvider;
    private IColumnsQueryProvider _columnsQueryProvider;
    private ILookupsQueryProvider _lookupsQueryProvider;
    private IProgramSetsQueryProvider _programSetsQueryProvider;
    private ITriggerQueryProvider _triggerQueryProvider;
    private IDomainsQueryProvider _domainsQueryProvider;
    private IAreaQueryProvider _areaQueryProvider;

    /// <summary>
    /// Stores each provider as given without null checks, so a null provider fails only when a
    /// group that uses it is requested.
    /// </summary>
    public GrouppedAssetsQueryProvider(IDataSetsQueryProvider dataSetsQueryProvider, IReportsQueryProvider reportsQueryProvider, IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider, IGlossariesQueryProvider glossariesQueryProvider, IDataSourceQueryProvider dataSourceQueryProvider, IColumnsQueryProvider columnsQueryProvider, ILookupsQueryProvider lookupsQueryProvider, IProgramSetsQueryProvider programSetsQueryProvider, ITriggerQueryProvider triggerQueryProvider, IDomainsQueryProvider domainsQueryProvider, IAreaQueryProvider areaQueryProvider)
    {
        _dataSetsQueryProvider = dataSetsQueryProvider;
        _reportsQueryProvider = reportsQueryProvider;
        _glossaryEntriesQueryProvider = glossaryEntriesQueryProvider;
        _glossariesQueryProvider = glossariesQueryProvider;
        _dataSourceQueryProvider = dataSourceQueryProvider;
        _columnsQueryProvider = columnsQueryProvider;
        _lookupsQueryProvider = lookupsQueryProvider;
        _programSetsQueryProvider = programSetsQueryProvider;
        _triggerQueryProvider = triggerQueryProvider;
        _domainsQueryProvider = domainsQueryProvider;
        _areaQueryProvider = areaQueryProvider;
    }

    /// <summary>
    /// Forwards straight to the private builder with the same group and cancellation token.
    /// </summary>
    public async Task<IQueryable<TResult>> GetObjectsWithViewPermissionGrouppedByTypeQuery<TResult>(SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken = default)
    {
        return await GetObjectsWithViewPermissionsQuery<TResult>(group, cancellationToken);
    }

    /// <summary>
    /// Each arm awaits its provider calls one after another. In a two-part arm the second provider
    /// is called only after the first has returned its query, and the token is passed to every
    /// call.
    /// </summary>
    private async Task<IQueryable<TResult>> GetObjectsWithViewPermissionsQuery<TResult>(SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken)
    {
        // Column and ReportField both read the columns provider and differ only in the predicate:
        // rows with a TableId versus rows with a ReportId, so a row with both set would appear in
        // both groups. The domain groups filter domains by their own Type string and areas by
        // their parent Domain's Type, comparing against the same DomainType.TypeToString value on
        // each side. Concat keeps duplicate rows rather than removing them. Any group value not
        // listed, including enum members added later, throws NotImplementedException.
        return group switch
        {
            SharedObjectTypeGroupEnum.ObjectTypeGroup.DataSet => await _dataSetsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.Program => (await _programSetsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken))
                .Concat(await _triggerQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken)),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.Report => await _reportsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.DataSource => await _dataSourceQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.Term => (await _glossariesQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken))
                .Concat(await _glossaryEntriesQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken)),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.Lookup => await _lookupsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.Column => await _columnsQueryProvider.GetProjectedBaseQueryAsync<TResult>(column => column.TableId != null, cancellationToken),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.ReportField => await _columnsQueryProvider.GetProjectedBaseQueryAsync<TResult>(column => column.ReportId != null, cancellationToken),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.BusinessDomain => (await _domainsQueryProvider.GetProjectedBaseQueryAsync<TResult>(domain => domain.Type == DomainType.TypeToString(DomainType.DomainTypeEnum.Business), cancellationToken))
                .Concat(await _areaQueryProvider.GetProjectedBaseQueryAsync<TResult>(area => area.Domain.Type == DomainType.TypeToString(DomainType.DomainTypeEnum.Business), cancellationToken)),
            SharedObjectTypeGroupEnum.ObjectTypeGroup.DataDomain => (await _domainsQueryProvider.GetProjectedBaseQueryAsync<TResult>(domain => domain.Type == DomainType.TypeToString(DomainType.DomainTypeEnum.DataWarehouse), cancellationToken))
                .Concat(await _areaQueryProvider.GetProjectedBaseQueryAsync<TResult>(area => area.Domain.Type == DomainType.TypeToString(DomainType.DomainTypeEnum.DataWarehouse), cancellationToken)),
            _ => throw new NotImplementedException($"Group ({group}) is not supported.")
        };
    }
}
