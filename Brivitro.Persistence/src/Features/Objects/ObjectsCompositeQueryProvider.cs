/*
 * Builds one composed query over many kinds of catalogued objects by joining the projected queries
 * of twelve per-type query providers into a single IQueryable<TResult>. Without links, it unions
 * every provider's base query except the parameter provider's. With links, a shared routine groups
 * the links by normalized object type and asks a factory for one filtered query per group. It then
 * joins those queries in sequence. The three link-based entry points differ only in that factory,
 * which applies view permissions, no permissions or documentation-edit permissions. TResult must
 * be a projection that every provider involved can produce, because the parts are concatenated
 * into one sequence.
 */
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.DataSources;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Features.Parameters;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Persistence.Features.Triggers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Features.Objects;

/// <summary>
/// The class holds no mutable state: all twelve fields are assigned once in the constructor and
/// only read afterwards.
/// </summary>
internal class ObjectsCompositeQueryProvider : IObjectsCompositeQueryProvider
{
    /// <summary>
    /// Each field is the query provider for one object family. The switches below call each
    /// provider through the same method names and filter it on that entity's own id column.
    /// </summary>
    private readonly IDataSetsQueryProvider dataSetsQueryProvider;
    private readonly IReportsQueryProvider reportsQueryProvider;
    private readonly IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider;
    private readonly IGlossariesQueryProvider glossariesQueryProvider;
    private readonly IDataSourceQueryProvider dataSourceQueryProvider;
    private readonly IColumnsQueryProvider columnsQueryProvider;
    private readonly ILookupsQueryProvider lookupsQueryProvider;
    private readonly IProgramSetsQueryProvider programSetsQueryProvider;
    private readonly ITriggerQueryProvider triggerQueryProvider;
    private readonly IDomainsQueryProvider domainsQueryProvider;
    private readonly IAreaQueryProvider areaQueryProvider;
    /// <summary>
    /// Only the view-permission switch uses this provider. The unfiltered union and the other two
    /// switches never reach it.
    /// </summary>
    private readonly IParameterQueryProvider parameterQueryProvider;

    /// <summary>
    /// The dependencies are stored without null checks, so a null provider fails only when a call
    /// first reaches it.
    /// </summary>
    public ObjectsCompositeQueryProvider(
        IDataSetsQueryProvider dataSetsQueryProvider,
        IReportsQueryProvider reportsQueryProvider,
        IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider,
        IGlossariesQueryProvider glossariesQueryProvider,
        IDataSourceQueryProvider dataSourceQueryProvider,
        IColumnsQueryProvider columnsQueryProvider,
        ILookupsQueryProvider lookupsQueryProvider,
        IProgramSetsQueryProvider programSetsQueryProvider,
        ITriggerQueryProvider triggerQueryProvider,
        IDomainsQueryProvider domainsQueryProvider,
        IAreaQueryProvider areaQueryProvider,
        IParameterQueryProvider parameterQueryProvider
    )
    {
        this.dataSetsQueryProvider = dataSetsQueryProvider;
        this.reportsQueryProvider = reportsQueryProvider;
        this.glossaryEntriesQueryProvider = glossaryEntriesQueryProvider;
        this.glossariesQueryProvider = glossariesQueryProvider;
        this.dataSourceQueryProvider = dataSourceQueryProvider;
        this.columnsQueryProvider = columnsQueryProvider;
        this.lookupsQueryProvider = lookupsQueryProvider;
        this.programSetsQueryProvider = programSetsQueryProvider;
        this.triggerQueryProvider = triggerQueryProvider;
        this.domainsQueryProvider = domainsQueryProvider;
        this.areaQueryProvider = areaQueryProvider;
        this.parameterQueryProvider = parameterQueryProvider;
    }

    /// <summary>
    /// Returns the unfiltered union of eleven providers' projected base queries. Links, ids and
    /// per-type permission modes play no part here.
    /// </summary>
    public async Task<IQueryable<TResult>> GetObjectsQuery<TResult>(
        CancellationToken cancellationToken = default
    )
    {
        return await GetNonFilteredAssetsQuery<TResult>(cancellationToken);
    }

    /// <summary>
    /// Restricts the result to the linked objects, using each provider's projected base query. A
    /// null or empty links sequence yields a null query rather than an empty one.
    /// </summary>
    public Task<IQueryable<TResult>> GetObjectsQuery<TResult>(
        IEnumerable<ILink> links,
        CancellationToken cancellationToken= default)
    {
        // The lambda captures cancellationToken, so the shared routing method needs only a type
        // and its ids and stays the same for all three access modes.
        Func<SharedObjectTypeEnum.ObjectType, IEnumerable<int>, Task<IQueryable<TResult>>> 
            queryFactory = 
                (objectType, objectIds) =>
                    GetObjectsWithViewPermissionsQuery<TResult>(objectType, objectIds, cancellationToken);

        return GetObjectsQueryByLinks(links, queryFactory);
    }

    public Task<IQueryable<TResult>> GetObjectsWithoutPermissionsQuery<TResult>(
        IEnumerable<ILink> links,
        CancellationToken cancellationToken = default)
    {
        // The permission-free providers return their query synchronously. Task.FromResult adapts
        // that result to the asynchronous factory signature the shared router expects.
        Func<SharedObjectTypeEnum.ObjectType, IEnumerable<int>, Task<IQueryable<TResult>>>
            queryFactory =
                (objectType, objectIds) =>
                    Task.FromResult(GetObjectsWithoutPermissionsQuery<TResult>(objectType, objectIds));

        return GetObjectsQueryByLinks(links, queryFactory);
    }

    /// <summary>
    /// Same routing as the view path, but each provider builds its query through its
    /// documentation-edit method. A Parameter link reaches the default arm of that switch and
    /// throws.
    /// </summary>
    public Task<IQueryable<TResult>> GetObjectsWithDocumentationEditPermissionsQuery<TResult>(
        IEnumerable<ILink> links,
        CancellationToken cancellationToken = default)
    {
        Func<SharedObjectTypeEnum.ObjectType, IEnumerable<int>, Task<IQueryable<TResult>>>
            queryFactory =
                (objectType, objectIds) =>
                    GetObjectsWithDocumentationEditPermissionsQuery<TResult>(objectType, objectIds, cancellationToken);

        return GetObjectsQueryByLinks(links, queryFactory);
    }

    /// <summary>
    /// Groups the links by normalized object type, calls queryFactory once per group with that
    /// group's ids and concatenates the returned queries in group order. Example: links ("A",1),
    /// ("A",2), ("B",7), where A is a type stored in the tables table and B in the procedures
    /// table. This gives two groups, Table {1,2} and Procedure {7}, so the factory runs twice.
    /// </summary>
    async
        private Task<IQueryable<TResult>> GetObjectsQueryByLinks<TResult>(
            IEnumerable<ILink> links,
            Func<SharedObjectTypeEnum.ObjectType, IEnumerable<int>, Task<IQueryable<TResult>>> queryFactory)
    {
        // Callers receive null here, not an empty query, so every caller must check for null
        // before composing further.
        if (links.IsNullOrEmpty())
        {
            return null;
        }

        // The table and procedure type sets are materialized into lists once, so each link's
        // Contains check below does not re-run the enumeration. The report set is used exactly as
        // returned.
        var tableTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable().ToList();
        var procedureTypes = SharedObjectTypeEnum.GetTypesStoredInProceduresTable().ToList();
        var reportTypes = SharedObjectTypeEnum.GetTypesStoredInReportsTable();

        // The GroupBy key is a nullable type. Several specific types collapse onto one key (Table,
        // Procedure or Report) because each of those families is served by one provider filtered
        // on one id column. Types in none of the three sets keep their own value as the key.
        IEnumerable<Task<IQueryable<TResult>>> queries = links
            .GroupBy(link =>
            {
                SharedObjectTypeEnum.ObjectType? linkType = SharedObjectTypeEnum.StringToType(link.ObjectType);

                // A string that StringToType cannot map gives a null key. The Where that follows
                // drops that whole group, so unrecognized links are ignored silently rather than
                // raising an error.
                if (!linkType.HasValue)
                {
                    return linkType;
                }

                // The checks run in order, table set first, then procedure, then report. A type
                // listed in more than one set is therefore routed to the first match.
                if (tableTypes.Contains(linkType.Value))
                {
                    linkType = SharedObjectTypeEnum.ObjectType.Table;
                }
                else if (procedureTypes.Contains(linkType.Value))
                {
                    linkType = SharedObjectTypeEnum.ObjectType.Procedure;
                }
                else if (reportTypes.Contains(linkType.Value))
                {
                    linkType = SharedObjectTypeEnum.ObjectType.Report;
                }

                return linkType;
            })
            .Where(gr => gr.Key.HasValue)
            .Select(gr =>
            {
                // The ids are a deferred projection of the group and keep any duplicates. The
                // providers receive them inside a filter expression that applies Contains over
                // this sequence.
                IEnumerable<int> objectIds = gr.Select(link => link.ObjectId);

                // This call happens only when the foreach below enumerates queries. Any
                // NotImplementedException from a switch default arm is thrown at that point,
                // inside this async method, so it faults the returned task instead of throwing at
                // the public call site.
                return queryFactory(gr.Key.Value, objectIds);
            });
       
        // The running query starts as null. If every group was dropped for an unrecognized type,
        // the loop body never runs and null is returned.
        IQueryable<TResult> concatedQuery = null;
        // Each factory task is created and awaited before the next group is enumerated, so the
        // per-type provider calls run one after another, never concurrently.
        foreach (var query in queries)
        {
            IQueryable<TResult> queryResult = await query;
            // Each group's query is appended after the ones already collected, so the combined
            // sequence follows the order of the groups.
            concatedQuery = concatedQuery.ConcatQuery(queryResult);
        }

        return concatedQuery;
    }

    /// <summary>
    /// Awaits each provider's projected base query one at a time with the same cancellation token,
    /// then chains the results with Queryable.Concat. The await order differs from the
    /// concatenation order and does not affect the result.
    /// </summary>
    async private Task<IQueryable<TResult>> GetNonFilteredAssetsQuery<TResult>(
        CancellationToken cancellationToken)
    {
        IQueryable<TResult> dataSets =
            await this.dataSetsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> reports =
            await this.reportsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> glossaryEntries =
            await this.glossaryEntriesQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> columns =
            await this.columnsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> lookups =
            await this.lookupsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> glossaries =
            await this.glossariesQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> dataSources =
            await this.dataSourceQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> procedures =
            await this.programSetsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> triggers =
            await this.triggerQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> domains =
            await this.domainsQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        IQueryable<TResult> areas =
            await this.areaQueryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken);

        // Concat keeps duplicates and requires every part to share the TResult element type. The
        // eleven parts follow this order: data sets, reports, glossary entries, lookups, columns,
        // procedures, glossaries, data sources, triggers, domains, areas.
        return dataSets
            .Concat(reports)
            .Concat(glossaryEntries)
            .Concat(lookups)
            .Concat(columns)
            .Concat(procedures)
            .Concat(glossaries)
            .Concat(dataSources)
            .Concat(triggers)
            .Concat(domains)
            .Concat(areas);
    }

    /// <summary>
    /// Chooses the provider for one normalized type and filters it to the given ids through that
    /// provider's projected base query. This switch has twelve arms, the only one of the three
    /// switches with a Parameter arm.
    /// </summary>
    private Task<IQueryable<TResult>> GetObjectsWithViewPermissionsQuery<TResult>(
        SharedObjectTypeEnum.ObjectType objectType,
        IEnumerable<int> objectIds,
        CancellationToken cancellationToken
    )
    {
        // Glossary links are matched on the entity's DatabaseId, the same column the Database arm
        // uses. Any type without an arm, for example one that StringToType recognizes but no
        // provider serves, reaches the default arm and throws NotImplementedException.
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.Database =>
                this.dataSourceQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        database => objectIds.Contains(database.DatabaseId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Glossary =>
                this.glossariesQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        glossary => objectIds.Contains(glossary.DatabaseId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Table =>
                this.dataSetsQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        dataSet => objectIds.Contains(dataSet.TableId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Procedure =>
                this.programSetsQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        program => objectIds.Contains(program.ProcedureId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Term =>
                this.glossaryEntriesQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        glossaryEntry => objectIds.Contains(glossaryEntry.TermId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Column =>
                this.columnsQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        column => objectIds.Contains(column.ColumnId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Trigger =>
                this.triggerQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        trigger => objectIds.Contains(trigger.TriggerId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Parameter =>
                this.parameterQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        parameter => objectIds.Contains(parameter.ParameterId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Report =>
                this.reportsQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        report => objectIds.Contains(report.ReportId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Lookup =>
                this.lookupsQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        lookup => objectIds.Contains(lookup.LookupId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Domain =>
                this.domainsQueryProvider
                    .GetProjectedBaseQueryAsync<TResult>(
                        domain => objectIds.Contains(domain.DomainId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Area =>
                this.areaQueryProvider
                .GetProjectedBaseQueryAsync<TResult>(
                    area => objectIds.Contains(area.AreaId),
                    cancellationToken),

            _ => throw new NotImplementedException($"Object class ({objectType}) is not supported.")
        };
    }

    /// <summary>
    /// The permission-free variant of the switch: it is synchronous and takes no cancellation
    /// token. It returns each provider's GetBaseQueryWithoutPermissions result filtered to the
    /// given ids.
    /// </summary>
    private IQueryable<TResult> GetObjectsWithoutPermissionsQuery<TResult>(
        SharedObjectTypeEnum.ObjectType objectType,
        IEnumerable<int> objectIds
    )
    {
        // There are eleven arms and no Parameter arm, so a Parameter link falls to the default and
        // throws NotImplementedException on this path.
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.Database =>
                this.dataSourceQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        database => objectIds.Contains(database.DatabaseId)),

            SharedObjectTypeEnum.ObjectType.Glossary =>
                this.glossariesQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        glossary => objectIds.Contains(glossary.DatabaseId)),

            SharedObjectTypeEnum.ObjectType.Table =>
                this.dataSetsQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        dataSet => objectIds.Contains(dataSet.TableId)),

            SharedObjectTypeEnum.ObjectType.Procedure =>
                this.programSetsQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        program => objectIds.Contains(program.ProcedureId)),

            SharedObjectTypeEnum.ObjectType.Term =>
                this.glossaryEntriesQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        glossaryEntry => objectIds.Contains(glossaryEntry.TermId)),

            SharedObjectTypeEnum.ObjectType.Column =>
                this.columnsQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        column => objectIds.Contains(column.ColumnId)),

            SharedObjectTypeEnum.ObjectType.Trigger =>
                this.triggerQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        trigger => objectIds.Contains(trigger.TriggerId)),

            SharedObjectTypeEnum.ObjectType.Report =>
                this.reportsQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        report => objectIds.Contains(report.ReportId)),

            SharedObjectTypeEnum.ObjectType.Lookup =>
                this.lookupsQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        lookup => objectIds.Contains(lookup.LookupId)),

            SharedObjectTypeEnum.ObjectType.Domain =>
                this.domainsQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        domain => objectIds.Contains(domain.DomainId)),

            SharedObjectTypeEnum.ObjectType.Area =>
                this.areaQueryProvider
                    .GetBaseQueryWithoutPermissions<TResult>(
                        area => objectIds.Contains(area.AreaId)),

            _ => throw new NotImplementedException($"Object class ({objectType}) is not supported.")
        };
    }

    /// <summary>
    /// The documentation-edit variant: each provider builds its filtered query through
    /// GetProjectedBaseQueryByDocumentationEditAsync, with the same id columns and cancellation
    /// token as the view path.
    /// </summary>
    private Task<IQueryable<TResult>>
        GetObjectsWithDocumentationEditPermissionsQuery<TResult>(
            SharedObjectTypeEnum.ObjectType objectType,
            IEnumerable<int> objectIds,
            CancellationToken cancellationToken)
    {
        // The arms match the permission-free switch: eleven types and no Parameter case. The
        // default arm throws for any type not listed.
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.Database =>
                this.dataSourceQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        database => objectIds.Contains(database.DatabaseId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Glossary =>
                this.glossariesQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        glossary => objectIds.Contains(glossary.DatabaseId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Table =>
                this.dataSetsQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        dataSet => objectIds.Contains(dataSet.TableId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Procedure =>
                this.programSetsQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        program => objectIds.Contains(program.ProcedureId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Term =>
                this.glossaryEntriesQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        glossaryEntry => objectIds.Contains(glossaryEntry.TermId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Column =>
                this.columnsQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        column => objectIds.Contains(column.ColumnId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Trigger =>
                this.triggerQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        trigger => objectIds.Contains(trigger.TriggerId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Report =>
                this.reportsQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        report => objectIds.Contains(report.ReportId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Lookup =>
                this.lookupsQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        lookup => objectIds.Contains(lookup.LookupId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Domain =>
                this.domainsQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        domain => objectIds.Contains(domain.DomainId),
                        cancellationToken),

            SharedObjectTypeEnum.ObjectType.Area =>
                this.areaQueryProvider
                    .GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
                        area => objectIds.Contains(area.AreaId),
                        cancellationToken),

            _ => throw new NotImplementedException($"Object class ({objectType}) is not supported.")
        };
    }
}
