/*
 * Composes many per-type query providers into single EF Core queries and bulk writes for the
 * steward hub. Read paths build one IQueryable per object kind, project each kind to a shared
 * model, and concatenate them into one query. Sieve then filters, sorts and pages that query for a
 * list, or only filters it for a count. Write paths split an incoming id-and-type list by kind,
 * narrow each part through the providers' documentation-edit queries or a permission check, then
 * bulk-update a custom field or add domain and area links. Suggestion tables are rebuilt by
 * emptying them and running bundled SQL scripts. All fields are readonly, so every piece of state
 * lives in the shared context and the injected providers.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.DataSources;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.ObjectStatusEnum;

#endregion

namespace Brivitro.Persistence.Features.StewardHub;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
using Procedures = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;
using Reports = Brivitro.Repository.EntityFrameworkModel.Models.Reports;
using UniqueConstraints = Brivitro.Repository.EntityFrameworkModel.Models.UniqueConstraints;

#nullable enable
internal class StewardHubCompositeRepository : IStewardHubCompositeRepository
{
    /// <summary>
    /// Receives every collaborator by injection; the suggestion, primary-key and constraint queries
    /// all use the same context instance.
    /// </summary>
    public StewardHubCompositeRepository(CustomRepositoryContext customRepositoryContext, 
        IDataSetsQueryProvider dataSetsQueryProvider, IReportsQueryProvider reportsQueryProvider, 
        IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider, IGlossariesQueryProvider glossariesQueryProvider,
        IDataSourceQueryProvider dataSourceQueryProvider,
        ILookupsQueryProvider lookupsQueryProvider, IProgramSetsQueryProvider programSetsQueryProvider, IColumnsQueryProvider columnsQueryProvider,
        IDomainsQueryProvider domainsQueryProvider, IAreaQueryProvider areaQueryProvider,
        IDomainLinksRepository domainLinksRepository, IAreaLinksRepository areaLinksRepository,
        ICustomFieldUpdateService customFieldUpdateService, IObjectsCompositeRepository objectsCompositeRepository, ISieveProcessor sieveProcessor)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.dataSetsQueryProvider = dataSetsQueryProvider;
        this.reportsQueryProvider = reportsQueryProvider;
        this.glossaryEntriesQueryProvider = glossaryEntriesQueryProvider;
        this.glossariesQueryProvider = glossariesQueryProvider;
        this.dataSourceQueryProvider = dataSourceQueryProvider;
        this.lookupsQueryProvider = lookupsQueryProvider;
        this.programSetsQueryProvider = programSetsQueryProvider;
        this.columnsQueryProvider = columnsQueryProvider;
        this.domainsQueryProvider = domainsQueryProvider;
        this.areaQueryProvider = areaQueryProvider;
        this.domainLinksRepository = domainLinksRepository;
        this.areaLinksRepository = areaLinksRepository;
        this.customFieldUpdateService = customFieldUpdateService;
        this.objectsCompositeRepository = objectsCompositeRepository;
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Type strings are computed once and compared against the Type columns of links and assets in
    /// the linking queries. If they differed from the strings stored in link rows, the anti-join
    /// would find no matches and treat every asset as unlinked.
    /// </summary>
    private static readonly string reportingTypeString = SharedObjectTypeEnum.TypeToString(ObjectType.Reporting);
    private static readonly string databaseTypeString = SharedObjectTypeEnum.TypeToString(ObjectType.Database);
    private static readonly string glossaryTypeString = SharedObjectTypeEnum.TypeToString(ObjectType.Glossary);
    private static readonly string domainTypeString = SharedObjectTypeEnum.TypeToString(ObjectType.Domain);
    private static readonly string areaTypeString = SharedObjectTypeEnum.TypeToString(ObjectType.Area);

    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IDataSetsQueryProvider dataSetsQueryProvider;
    private readonly IReportsQueryProvider reportsQueryProvider;
    private readonly IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider;
    private readonly IGlossariesQueryProvider glossariesQueryProvider;
    private readonly IDataSourceQueryProvider dataSourceQueryProvider;
    private readonly ILookupsQueryProvider lookupsQueryProvider;
    private readonly IProgramSetsQueryProvider programSetsQueryProvider;
    private readonly IColumnsQueryProvider columnsQueryProvider;
    private readonly IDomainsQueryProvider domainsQueryProvider;
    private readonly IAreaQueryProvider areaQueryProvider;
    private readonly IDomainLinksRepository domainLinksRepository;
    private readonly IAreaLinksRepository areaLinksRepository;
    private readonly ICustomFieldUpdateService customFieldUpdateService;
    private readonly IObjectsCompositeRepository objectsCompositeRepository;
    private readonly ISieveProcessor sieveProcessor;

    /// <summary>
    /// Names of the bundled SQL scripts that RefreshTermSuggestions and RefreshPKSuggestions run
    /// right after emptying their detail tables.
    /// </summary>
    private const string SQLFILE_LOAD_GLOSSARY_TERM_SUGGESTIONS = "StewardHub.LoadGlossaryTermSuggestions.sql";
    private const string SQLFILE_PRIMARY_KEYS_LINKS_DETAILS = "StewardHub.LoadPrimaryKeysDetails.sql";

    /// <summary>
    /// Rebuilds term suggestions first and primary-key suggestions second, awaiting each in turn.
    /// The two rebuilds therefore never overlap on the shared context, which EF Core does not
    /// allow.
    /// </summary>
    public async Task RefreshSuggestions(CancellationToken cancellationToken = default)
    {
        await RefreshTermSuggestions(cancellationToken);
        await RefreshPKSuggestions(cancellationToken);
    }

    private async Task RefreshTermSuggestions(CancellationToken cancellationToken = default)
    {
        // ExecuteDeleteAsync issues one set-based DELETE over the whole details table without
        // loading entities. The script below therefore starts from an empty table rather than
        // adding to old rows.
        await customRepositoryContext.SuggestionsGlossaryTermsDetails.ExecuteDeleteAsync(cancellationToken);
        string sql = SQLFileReader.GetSharedSqlFileContent(SQLFILE_LOAD_GLOSSARY_TERM_SUGGESTIONS);
        // Runs as raw SQL with no parameters; its text comes from the embedded script named above,
        // never from caller input.
        await customRepositoryContext.Database.ExecuteSqlRawAsync(sql, cancellationToken);
    }

    private async Task RefreshPKSuggestions(CancellationToken cancellationToken = default)
    {
        // Follows the same clear-then-reload pattern as the terms. GetPKSuggestionsQueryAsync
        // inner-joins this details table, so PK suggestions reflect only what the last reload
        // produced.
        await customRepositoryContext.SuggestionsPrimaryKeysDetails.ExecuteDeleteAsync(cancellationToken);
        string sql = SQLFileReader.GetSharedSqlFileContent(SQLFILE_PRIMARY_KEYS_LINKS_DETAILS);
        await customRepositoryContext.Database.ExecuteSqlRawAsync(sql, cancellationToken);
    }

    /// <summary>
    /// First collects the ids of containers that already carry the field. It then builds the union
    /// of per-kind queries that excludes children of those containers and objects that already have
    /// the field. Finally it applies Sieve filtering, sorting and paging.
    /// </summary>
    public async Task<IEnumerable<BaseAssetModel>> GetObjectsWithoutAssignedUserCF(SieveModel sieveModel, string fieldName, CancellationToken cancellationToken = default)
    {
        // Normalizes the field name the same way as the count and assign methods, so all three
        // compare one spelling against CustomFields.FieldName.
        fieldName = fieldName.FirstLetterToUpper();
        var alreadyAssignedDataSourceIds = await GetParentContainerIdsWithAssignedUserCFAsync(fieldName, cancellationToken);
        var unassignedObjectsQuery = await GetUnassignedObjectsBaseQuery(fieldName, alreadyAssignedDataSourceIds, cancellationToken);
        return await sieveProcessor.Apply(sieveModel, unassignedObjectsQuery).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Builds the identical query but applies only Sieve filtering. With 37 matches and a page size
    /// of 10, the list method returns 10 rows while this method returns 37.
    /// </summary>
    public async Task<int> GetObjectsWithoutAssignedUserCFCount(SieveModel sieveModel, string fieldName, CancellationToken cancellationToken = default)
    {
        fieldName = fieldName.FirstLetterToUpper();
        var alreadyAssignedDataSourceIds = await GetParentContainerIdsWithAssignedUserCFAsync(fieldName, cancellationToken);
        var unassignedObjectsQuery = await GetUnassignedObjectsBaseQuery(fieldName, alreadyAssignedDataSourceIds, cancellationToken);
        return await sieveProcessor.ApplyFiltering(sieveModel, unassignedObjectsQuery).CountAsync(cancellationToken);
    }

    /// <summary>
    /// Hands the whole input to each kind's assigner, and each assigner picks out its own entries,
    /// so the list need not be sorted. The result concatenates each kind's picked entries in the
    /// call order below. For example, an input of a report followed by two tables returns the two
    /// tables first, then the report. Entries whose type fits none of the filters are left out of
    /// the result.
    /// </summary>
    public async Task<IList<ObjectIdWithType>> AssignUserCFToObjects(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken = default)
    {
        fieldName = fieldName.FirstLetterToUpper();
        List<ObjectIdWithType> objectsAssigned = new List<ObjectIdWithType>();

        objectsAssigned.AddRange(await AssignUserCFToDataSets(objectList, userId, fieldName, cancellationToken));
        objectsAssigned.AddRange(await AssignUserCFToPrograms(objectList, userId, fieldName, cancellationToken));
        objectsAssigned.AddRange(await AssignUserCFToReports(objectList, userId, fieldName, cancellationToken));
        objectsAssigned.AddRange(await AssignUserCFToLookups(objectList, userId, fieldName, cancellationToken));
        objectsAssigned.AddRange(await AssignUserCFToGlossaryEntries(objectList, userId, fieldName, cancellationToken));
        objectsAssigned.AddRange(await AssignUserCFToDatabases(objectList, userId, fieldName, cancellationToken));
        objectsAssigned.AddRange(await AssignUserCFToGlossaries(objectList, userId, fieldName, cancellationToken));

        return objectsAssigned;
    }

    /// <summary>
    /// Runs seven provider lookups with one shared filter: the named field, marked required, with
    /// an empty values list. It concatenates the id lists in the order databases, tables,
    /// procedures, reports, lookups, terms, glossaries. Duplicates are kept, which does not matter
    /// because callers only test membership with Contains.
    /// </summary>
    private async Task<IList<int>> GetParentContainerIdsWithAssignedUserCFAsync(string fieldName, CancellationToken cancellationToken)
    {
        var customFieldFilter = new CustomFieldFilter()
        {
            CustomFieldName = fieldName, CustomFieldValues = new List<string>(), IsRequired = true
        };

        var datasetIdsWithUserCF = await dataSetsQueryProvider.GetTablesLinkedWithReportLikeObjectAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);
        var programIdsWithUserCF = await programSetsQueryProvider.GetProceduresLinkedWithReportLikeObjectAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);
        var reportIdsWithUserCF = await reportsQueryProvider.GetReportsLinkedWithReportLikeObjectAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);
        var lookupIdsWithUserCF = await lookupsQueryProvider.GetLookupLinkedWithReportAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);
        var termIdsWithUserCF = await glossaryEntriesQueryProvider.GetTermLinkedWithReportAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);
        var databaseIdsWithUserCF = await dataSetsQueryProvider.GetDatabasesLinkedWithReportLikeObjectAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);
        var glossaryIdsWithUserCF = await dataSetsQueryProvider.GetGlossariesLinkedWithReportLikeObjectAsync(new List<CustomFieldFilter>()
        {
            customFieldFilter
        }, cancellationToken);

        return databaseIdsWithUserCF.Concat(datasetIdsWithUserCF).Concat(programIdsWithUserCF).Concat(reportIdsWithUserCF)
            .Concat(lookupIdsWithUserCF).Concat(termIdsWithUserCF).Concat(glossaryIdsWithUserCF).ToList();
    }

    /// <summary>
    /// Chains the seven per-kind queries with Concat, which EF Core translates into one UNION ALL.
    /// Every part must project to the same BaseAssetModel shape for that translation to work.
    /// Terms, databases and glossaries are filtered only by lacking the field.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedObjectsBaseQuery(string fieldName, IList<int> alreadyAssignedParentContainerIds, CancellationToken cancellationToken = default)
    {
        var dataSetsQuery = await GetUnassignedTablesQueryAsync(alreadyAssignedParentContainerIds, fieldName, cancellationToken);
        var proceduresQuery = await GetUnassignedProceduresQueryAsync(alreadyAssignedParentContainerIds, fieldName, cancellationToken);
        var reportsQuery = await GetUnassignedReportsQueryAsync(alreadyAssignedParentContainerIds, fieldName, cancellationToken);
        var termsQuery = await GetUnassignedTermsQueryAsync(alreadyAssignedParentContainerIds, fieldName, cancellationToken);
        var lookupsQuery = await GetUnassignedLookupsQueryAsync(alreadyAssignedParentContainerIds, fieldName, cancellationToken);
        var databasesQuery = await GetUnassignedDataSourcesQueryAsync(fieldName, cancellationToken);
        var glossariesQuery = await GetUnassignedGlossariesQueryAsync(fieldName, cancellationToken);

        return dataSetsQuery.Concat(proceduresQuery).Concat(reportsQuery).Concat(termsQuery).Concat(lookupsQuery).Concat(databasesQuery).Concat(glossariesQuery);
    }

    /// <summary>
    /// Keeps tables in Actual status that have no custom field of this name and whose DatabaseId is
    /// not in the given list. For example, with the list [7], a table in database 7 is excluded
    /// even though it has no field of its own.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedTablesQueryAsync(IList<int> alreadyAssignedDataSourceIds, string fieldName, CancellationToken cancellationToken = default)
    {
        return await dataSetsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(table => !alreadyAssignedDataSourceIds.Contains(table.DatabaseId) &&
                                                                                                                  table.Status == ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual) &&
                                                                                                                  !table.CustomFields.Any(customField => customField.FieldName == fieldName),
            cancellationToken);
    }

    /// <summary>
    /// Applies the same three conditions as for tables to procedures, through their provider.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedProceduresQueryAsync(IList<int> alreadyAssignedDataSourceIds, string fieldName, CancellationToken cancellationToken = default)
    {
        return await programSetsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(procedure => !alreadyAssignedDataSourceIds.Contains(procedure.DatabaseId) &&
                                                                                                                         procedure.Status == ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual) &&
                                                                                                                         !procedure.CustomFields.Any(customField => customField.FieldName == fieldName), cancellationToken);
    }

    /// <summary>
    /// Applies the same three conditions as for tables to reports, through their provider.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedReportsQueryAsync(IList<int> alreadyAssignedDataSourceIds, string fieldName, CancellationToken cancellationToken = default)
    {
        return await reportsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(report => !alreadyAssignedDataSourceIds.Contains(report.DatabaseId) &&
                                                                                                                  report.Status == ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual) &&
                                                                                                                  !report.CustomFields.Any(customField => customField.FieldName == fieldName), cancellationToken);
    }

    /// <summary>
    /// Filters terms only by lacking the field, with no status or container condition.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedTermsQueryAsync(IList<int> alreadyAssignedDataSourceIds, string fieldName, CancellationToken cancellationToken = default)
    {
        return await glossaryEntriesQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(term => !term.CustomFields.Any(customField => customField.FieldName == fieldName), cancellationToken);
    }

    /// <summary>
    /// Excludes lookups by container and by an existing field, but applies no status condition,
    /// unlike tables, procedures and reports.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedLookupsQueryAsync(IList<int> alreadyAssignedDataSourceIds, string fieldName, CancellationToken cancellationToken = default)
    {
        return await lookupsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(lookup => !alreadyAssignedDataSourceIds.Contains(lookup.DatabaseId) &&
                                                                                                                  !lookup.CustomFields.Any(customField => customField.FieldName == fieldName), cancellationToken);
    }

    /// <summary>
    /// Matches databases only on lacking the field, through the data source provider's
    /// documentation-edit query.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnassignedDataSourcesQueryAsync(string fieldName, CancellationToken cancellationToken = default)
    {
        return await dataSourceQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(database => !database.CustomFields.Any(customField => customField.FieldName == fieldName), cancellationToken);
    }

    private async Task<IQueryable<BaseAssetModel>> GetUnassignedGlossariesQueryAsync(string fieldName, CancellationToken cancellationToken = default)
    {
        return await glossariesQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(glossary => !glossary.CustomFields.Any(customField => customField.FieldName == fieldName), cancellationToken);
    }

    /// <summary>
    /// Shared assignment step for one object kind. For a non-empty list, it builds that kind's
    /// documentation-edit query restricted to the listed ids. It then bulk-writes the user id as a
    /// string (42 becomes "42") into the named custom field through the update service. It returns
    /// the filtered input list as given. An empty list returns an empty array without building or
    /// running any query.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToEntities<T>(IList<ObjectIdWithType> objectList, int userId, string fieldName, Func<IEnumerable<int>, CancellationToken, Task<IQueryable<T>>> getBaseQueryAsync, Expression<Func<T, int>> selectIdFunc, CancellationToken cancellationToken)
        where T : CustomFieldsData, IMetadata
    {
        if (objectList.Count > 0)
        {
            var ids = objectList.Select(obj => obj.ObjectId);
            var baseQuery = await getBaseQueryAsync(ids, cancellationToken);
            await customFieldUpdateService.BulkUpdateCustomFieldValueAsync(baseQuery, fieldName, userId.ToString(), cancellationToken);

            await baseQuery.Select(selectIdFunc).ToListAsync();

            return objectList;
        }

        return Array.Empty<ObjectIdWithType>();
    }

    /// <summary>
    /// Selects entries whose type string parses to a table-like type and matches them on TableId.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToDataSets(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.IsTableLikeObject(SharedObjectTypeEnum.StringToType(obj.ObjectType))).ToArray();

        return await AssignUserCFToEntities<Tables>(filteredObjects, userId, fieldName,
            (ids, ct) => dataSetsQueryProvider.GetBaseQueryByDocumentationEditAsync(table => ids.Contains(table.TableId), ct),
            table => table.TableId, cancellationToken);
    }

    /// <summary>
    /// Selects procedure-like types and matches them on ProcedureId.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToPrograms(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.IsProcedureLikeObject(SharedObjectTypeEnum.StringToType(obj.ObjectType))).ToArray();

        return await AssignUserCFToEntities<Procedures>(filteredObjects, userId, fieldName,
            (ids, ct) => programSetsQueryProvider.GetBaseQueryByDocumentationEditAsync(procedure => ids.Contains(procedure.ProcedureId), ct),
            procedure => procedure.ProcedureId, cancellationToken);
    }

    /// <summary>
    /// Selects report-like types and matches them on ReportId.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToReports(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.ObjectType))).ToArray();

        return await AssignUserCFToEntities<Reports>(filteredObjects, userId, fieldName,
            (ids, ct) => reportsQueryProvider.GetBaseQueryByDocumentationEditAsync(report => ids.Contains(report.ReportId), ct),
            report => report.ReportId, cancellationToken);
    }

    /// <summary>
    /// Selects only the exact Lookup type and matches it on LookupId.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToLookups(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.StringToType(obj.ObjectType) == ObjectType.Lookup).ToArray();

        return await AssignUserCFToEntities<Lookups>(filteredObjects, userId, fieldName,
            (ids, ct) => lookupsQueryProvider.GetBaseQueryByDocumentationEditAsync(lookup => ids.Contains(lookup.LookupId), ct),
            lookup => lookup.LookupId, cancellationToken);
    }

    /// <summary>
    /// Selects only the exact Term type and matches it on TermId through the glossary-entries
    /// provider.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToGlossaryEntries(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.StringToType(obj.ObjectType) == ObjectType.Term).ToArray();

        return await AssignUserCFToEntities<GlossaryTerms>(filteredObjects, userId, fieldName,
            (ids, ct) => glossaryEntriesQueryProvider.GetBaseQueryByDocumentationEditAsync(term => ids.Contains(term.TermId), ct),
            term => term.TermId, cancellationToken);
    }

    /// <summary>
    /// Selects only the exact Database type and matches it on DatabaseId through the data source
    /// provider.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToDatabases(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.StringToType(obj.ObjectType) == ObjectType.Database).ToArray();

        return await AssignUserCFToEntities<Databases>(filteredObjects, userId, fieldName,
            (ids, ct) => dataSourceQueryProvider.GetBaseQueryByDocumentationEditAsync(database => ids.Contains(database.DatabaseId), ct),
            database => database.DatabaseId, cancellationToken);
    }

    /// <summary>
    /// Selects only the exact Glossary type and sends it through the glossaries provider.
    /// </summary>
    private async Task<IList<ObjectIdWithType>> AssignUserCFToGlossaries(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken)
    {
        var filteredObjects = objectList.Where(obj => SharedObjectTypeEnum.StringToType(obj.ObjectType) == ObjectType.Glossary).ToArray();

        return await AssignUserCFToEntities<Databases>(filteredObjects, userId, fieldName,
            (ids, ct) => glossariesQueryProvider.GetBaseQueryByDocumentationEditAsync(glossary => ids.Contains(glossary.DatabaseId), ct),
            glossary => glossary.DatabaseId, cancellationToken);
    }

    /// <summary>
    /// Returns pending primary-key suggestions together with their table and column, after Sieve
    /// filtering, sorting and paging. The count method below filters the same query without sorting
    /// or paging.
    /// </summary>
    public async Task<IEnumerable<PKSuggestionModel>> GetPKSuggestions(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var pkSuggestionQuery = await GetPKSuggestionsQueryAsync(cancellationToken);
        return await sieveProcessor.Apply(sieveModel, pkSuggestionQuery).ToListAsync(cancellationToken);
    }

    public async Task<int> GetPKSuggestionsCount(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var pkSuggestionQuery = await GetPKSuggestionsQueryAsync(cancellationToken);
        return await sieveProcessor.ApplyFiltering(sieveModel, pkSuggestionQuery).CountAsync(cancellationToken);
    }

    /// <summary>
    /// Starts from columns that belong to a table (TableId not null) and inner-joins them to the PK
    /// detail rows by column id, so columns without a detail row drop out. It then left-joins the
    /// details to the suggestion rows and removes rows whose suggestion has a non-null Approved
    /// value. The projection flattens the parent table and the column into one model row.
    /// </summary>
    private async Task<IQueryable<PKSuggestionModel>> GetPKSuggestionsQueryAsync(CancellationToken cancellationToken = default)
    {
        var columnsWithParentQuery = await columnsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<ColumnWithParentObjectModel>((column) => column.TableId != null,
            cancellationToken);

        // GroupJoin followed by SelectMany with DefaultIfEmpty is the LINQ form of a LEFT JOIN.
        // Both composite keys are anonymous types with the same member names and order (PkName,
        // ColumnId, TableId), which the join requires in order to compile. A detail row with no
        // matching suggestion reads Approved and Probability as NULL in SQL; Probability then
        // falls back to 1 through ?? 1, and a missing DataSourceId becomes 0.
        return columnsWithParentQuery
            .Join(
                customRepositoryContext.SuggestionsPrimaryKeysDetails,
                (columnWithParent) => columnWithParent.Column.Id,
                (pkd) => pkd.ColumnId,
                (column, pkd) => new { Column = column, PKSuggestionDetails = pkd }
            )
            .GroupJoin(
                customRepositoryContext.SuggestionsPrimaryKeys,
                (columnSuggestion) => new { columnSuggestion.PKSuggestionDetails.PkName, columnSuggestion.PKSuggestionDetails.ColumnId, columnSuggestion.PKSuggestionDetails.TableId },
                (pk) => new { pk.PkName, pk.ColumnId, pk.TableId },
                (columnSuggestionsWithDetails, suggestions) => new { ColumnWithParent = columnSuggestionsWithDetails.Column, columnSuggestionsWithDetails.PKSuggestionDetails, PKSuggestion = suggestions }
            )
            .SelectMany(suggestion => suggestion.PKSuggestion.DefaultIfEmpty(),
            (suggestionDetails, suggestion) => new
            {
                suggestionDetails.ColumnWithParent,
                Details = suggestionDetails.PKSuggestionDetails,
                Suggestion = suggestion,
            })
            .OrderByDescending(suggestion => suggestion.Suggestion.Probability)
            .Where(result => result.Suggestion.Approved == null)
            .Select(result => new PKSuggestionModel
            {
                ObjectId = result.ColumnWithParent.ParentTable.Id,
                ObjectName = result.ColumnWithParent.ParentTable.Name,
                ObjectTitle = result.ColumnWithParent.ParentTable.Title,
                ObjectType = result.ColumnWithParent.ParentTable.Type,
                ObjectSubType = result.ColumnWithParent.ParentTable.SubType,
                ObjectStatus = result.ColumnWithParent.ParentTable.Status,
                ObjectSource = result.ColumnWithParent.ParentTable.Source,
                ObjectSchema = result.ColumnWithParent.ParentTable.Schema,
                ObjectDisplayNameFilter = result.ColumnWithParent.ParentTable.DisplayNameFilter,
                ShowSchema = result.ColumnWithParent.ParentTable.ShowSchema,
                DataSourceId = result.ColumnWithParent.ParentTable.DataSourceId ?? 0,
                ColumnId = result.ColumnWithParent.Column.Id,
                ColumnName = result.ColumnWithParent.Column.Name,
                ColumnTitle = result.ColumnWithParent.Column.Title,
                ColumnDataType = result.ColumnWithParent.Column.DataType,
                ColumnSubType = result.ColumnWithParent.Column.SubType,
                ColumnSource = result.ColumnWithParent.Column.Source,
                ColumnStatus = result.ColumnWithParent.Column.Status,
                ColumnIsIdentity = result.ColumnWithParent.Column.IsIdentity,
                ColumnIsNullable = result.ColumnWithParent.Column.IsNullable,
                PkName = result.Details.PkName,
                SuggestionId = result.Suggestion.SuggestionId,
                PkProbability = result.Suggestion.Probability ?? 1,
            });
    }
    /// <summary>
    /// Returns the requested suggestion rows whose TableId appears in the provider's
    /// documentation-edit table query. Requested ids with no such row are simply absent, so
    /// comparing the result count with the request count shows how many were dropped.
    /// </summary>
    public async Task<IList<SuggestionsPrimaryKeys>> GetPermittedPkSuggestions(IEnumerable<int> suggestionIds, CancellationToken cancellationToken = default)
    {
        var tables = await dataSetsQueryProvider.GetBaseQueryByDocumentationEditAsync(cancellationToken: cancellationToken);

        return await customRepositoryContext.SuggestionsPrimaryKeys
            .Join(tables, suggestion => suggestion.TableId, table => table.TableId, (suggestion, table) => suggestion)
            .Where(suggestion => suggestionIds.Contains(suggestion.SuggestionId)).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Lists active tables that have at least one column and no primary-key constraint, with Sieve
    /// filtering, sorting and paging applied.
    /// </summary>
    public async Task<IEnumerable<TableWithoutPKModel>> GetTablesWithoutPK(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var tablesWithoutPKQuery = await GetTablesWithoutPKBaseQuery(cancellationToken);
        return await sieveProcessor.Apply(sieveModel, tablesWithoutPKQuery).ToListAsync(cancellationToken);
    }

    public async Task<int> GetTablesWithoutPKCount(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var tablesWithoutPKQuery = await GetTablesWithoutPKBaseQuery(cancellationToken);
        return await sieveProcessor.ApplyFiltering(sieveModel, tablesWithoutPKQuery).CountAsync(cancellationToken);
    }

    /// <summary>
    /// Anti-join that left-joins tables to unique constraints flagged PrimaryKey and keeps only
    /// rows where no constraint matched. A table with only non-primary unique constraints is still
    /// listed, while a table with a primary-key constraint drops out. The Columns.Count &gt; 0
    /// condition excludes tables without any columns.
    /// </summary>
    private async Task<IQueryable<TableWithoutPKModel>> GetTablesWithoutPKBaseQuery(CancellationToken cancellationToken = default)
    {
        IQueryable<UniqueConstraints> primaryKeyQuery = customRepositoryContext.UniqueConstraints
            .Where(uniqueConstraints => uniqueConstraints.PrimaryKey == true);

        var tableQuery =
            await dataSetsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<TableWithoutPKModel>(table =>
            table.Columns.Count > 0 && table.Status == StatusToShortString(ObjectStatus.Actual), cancellationToken);

        return tableQuery.GroupJoin(primaryKeyQuery,
                table => table.Id,
                constraint => constraint.TableId,
                (table, constraint) => new { table, constraint })
            .SelectMany(result => result.constraint.DefaultIfEmpty(),
                (result, constraint) => new { result.table, constraint })
            .Where(result => result.constraint == null)
            .Select(result => result.table);
    }

    /// <summary>
    /// Finds objects with no link to a domain or area of the given type, either directly or through
    /// a linked container. Linked container ids are read first and fed into the asset query; Sieve
    /// then filters, sorts and pages the result.
    /// </summary>
    public async Task<IEnumerable<BaseAssetModel>> GetUnlinkedObjectsToDomain(SieveModel sieveModel, DomainTypeEnum domainType, CancellationToken cancellationToken = default)
    {
        var alreadyLinkedDataSourceIds = await GetLinkedDataSourceIdsAsync(domainType, cancellationToken);
        var assetsQuery = await GetUnlinkedObjectsBaseQuery(domainType, alreadyLinkedDataSourceIds, cancellationToken);
        return await sieveProcessor.Apply(sieveModel, assetsQuery).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Runs the same query as the list method with filtering only, so the count covers every match,
    /// not one page.
    /// </summary>
    public async Task<int> GetUnlinkedObjectsToDomainCount(SieveModel sieveModel, DomainTypeEnum domainType, CancellationToken cancellationToken = default)
    {
        var alreadyLinkedDataSourceIds = await GetLinkedDataSourceIdsAsync(domainType, cancellationToken);
        var assetsQuery = await GetUnlinkedObjectsBaseQuery(domainType, alreadyLinkedDataSourceIds, cancellationToken);
        return await sieveProcessor.ApplyFiltering(sieveModel, assetsQuery).CountAsync(cancellationToken);
    }

    /// <summary>
    /// Resolves which chosen containers may be used, meaning domains and areas of the given type
    /// that pass the documentation-edit queries. It then links the permitted objects to them. For
    /// example, containers [(3, Domain), (8, Area)] with both permitted pass domain ids [3] and
    /// area ids [8] to the link repositories.
    /// </summary>
    public async Task<List<ObjectIdWithType>> LinkObjectsToDomains(List<ObjectIdWithType> objectList, List<ObjectIdWithType> linkableContainerList, DomainTypeEnum domainType, CancellationToken cancellationToken = default)
    {
        var permittedDomains = await GetPermittedDomainIds(linkableContainerList, domainType, cancellationToken);
        var permittedAreas = await GetPermittedAreaIds(linkableContainerList, domainType, cancellationToken);

        return await LinkPermittedObjectsToDomains(objectList, permittedDomains, permittedAreas, cancellationToken);
    }

    /// <summary>
    /// Combines the asset union with this domain type's link query and keeps only the assets that
    /// match no link.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetUnlinkedObjectsBaseQuery(DomainTypeEnum domainType, IList<int> alreadyLinkedDataSourceIds, CancellationToken cancellationToken = default)
    {
        var assetsQuery = await GetAssetsQuery(alreadyLinkedDataSourceIds, cancellationToken);
        var linksQuery = GetLinksQuery(domainType);

        return GetNotLinkedAssetsQuery(assetsQuery, linksQuery);
    }

    /// <summary>
    /// Returns, without duplicates, the ids of databases and glossaries linked to a domain or area
    /// of this type. The asset queries exclude children whose DatabaseId is in this list. For
    /// example, linking database 7 hides its tables, reports, procedures and lookups that have
    /// DatabaseId 7.
    /// </summary>
    private async Task<IList<int>> GetLinkedDataSourceIdsAsync(DomainTypeEnum domainType, CancellationToken cancellationToken)
    {
        return await GetLinksQuery(domainType)
            .Where(link => link.ObjectType == databaseTypeString || link.ObjectType == glossaryTypeString)
            .Select(link => link.ObjectId)
            .Distinct()
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Left anti-join of assets against links on the pair (id, type). Assets typed as Reporting are
    /// compared as if they had the database type, so asset (5, Reporting) counts as linked when a
    /// link (5, Database) exists. The link id is cast to int? so that an unmatched row yields null,
    /// and only those rows are kept.
    /// </summary>
    private IQueryable<BaseAssetModel> GetNotLinkedAssetsQuery(IQueryable<BaseAssetModel> assetsQuery, IQueryable<ObjectIdWithType> linksQuery)
    {
        return assetsQuery
            .GroupJoin(
                linksQuery,
                asset => new { ObjectId = asset.Id, ObjectType = asset.Type == reportingTypeString ? databaseTypeString : asset.Type },
                link => new { link.ObjectId, link.ObjectType },
                (asset, links) => new { asset, links }
            )
            .SelectMany(assetWithLinks => assetWithLinks.links.DefaultIfEmpty(),
            (assetWithLink, link) => new { asset = assetWithLink.asset, linkId = (int?)link.ObjectId })
            .Where(result => result.linkId == null)
            .Select(result => result.asset);
    }

    /// <summary>
    /// Unions the domain-link and area-link queries for the domain type into id-and-type pairs. The
    /// query is not executed here; callers compose it into larger queries.
    /// </summary>
    private IQueryable<ObjectIdWithType> GetLinksQuery(DomainTypeEnum domainType)
    {
        var domainLinksQuery = domainLinksRepository.GetDomainLinksQuery(domainType);
        var areaLinksQuery = areaLinksRepository.GetAreaLinksQuery(domainType);
        return domainLinksQuery.Concat(areaLinksQuery);
    }

    /// <summary>
    /// Builds the union of all seven asset kinds in the shared projection. Tables, reports and
    /// procedures must be Actual and outside linked containers, and lookups only outside linked
    /// containers. Terms, glossaries and databases come from their providers' documentation-edit
    /// queries with no extra predicate. The Actual status string is computed once and captured by
    /// the predicates.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetAssetsQuery(IList<int> alreadyLinkedDataSourceIds, CancellationToken cancellationToken)
    {
        var active = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);
        var dataSets = await dataSetsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(table => !alreadyLinkedDataSourceIds.Contains(table.DatabaseId) &&
                                                                                                                         table.Status == active, cancellationToken);
        var reports = await reportsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(report => !alreadyLinkedDataSourceIds.Contains(report.DatabaseId) &&
                                                                                                                    report.Status == active, cancellationToken);
        var glossaryEntries = await glossaryEntriesQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(cancellationToken: cancellationToken);
        var lookups = await lookupsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(lookup => !alreadyLinkedDataSourceIds.Contains(lookup.DatabaseId), cancellationToken);
        var procedures = await programSetsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(procedure => !alreadyLinkedDataSourceIds.Contains(procedure.DatabaseId) &&
                                                                                                                              procedure.Status == active, cancellationToken);
        var glossaries = await glossariesQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(cancellationToken: cancellationToken);
        var databases = await dataSourceQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(cancellationToken: cancellationToken);

        return dataSets.Concat(reports).Concat(glossaryEntries).Concat(lookups).Concat(procedures).Concat(glossaries).Concat(databases);
    }

    /// <summary>
    /// Takes the domain entries from the container list and returns the ids that the domain
    /// provider's documentation-edit query returns with a Type equal to the requested domain type's
    /// string. Ids that are not found or have another type are dropped, and an empty selection
    /// yields an empty list.
    /// </summary>
    private async Task<List<int>> GetPermittedDomainIds(List<ObjectIdWithType> linkableContainerList, DomainTypeEnum domainType, CancellationToken cancellationToken)
    {
        var domainSubtypeString = Brivitro.CommonModels.Models.Features.Domains.DomainType.TypeToString(domainType);
        var selectedDomains = linkableContainerList.Where(container => container.ObjectType == domainTypeString)
            .Select(container => container.ObjectId).ToList();

        return await (await domainsQueryProvider.GetBaseQueryByDocumentationEditAsync(domain => selectedDomains.Contains(domain.DomainId) &&
                                                                    domain.Type == domainSubtypeString, cancellationToken))
            .Select(domain => domain.DomainId).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Works like the domain version, except the type check is made on the area's parent domain.
    /// </summary>
    private async Task<List<int>> GetPermittedAreaIds(List<ObjectIdWithType> linkableContainerList, DomainTypeEnum domainType, CancellationToken cancellationToken)
    {
        var domainSubtypeString = Brivitro.CommonModels.Models.Features.Domains.DomainType.TypeToString(domainType);
        var selectedAreas = linkableContainerList.Where(container => container.ObjectType == areaTypeString)
            .Select(container => container.ObjectId).ToList();

        return await (await areaQueryProvider.GetBaseQueryByDocumentationEditAsync(area => selectedAreas.Contains(area.AreaId) &&
                                                               area.Domain.Type == domainSubtypeString, cancellationToken))
            .Select(area => area.AreaId).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Narrows the objects to those the objects repository returns as having documentation-edit
    /// permission, then adds domain links followed by area links for them. It returns that narrowed
    /// list, so callers can see which requested objects were left out.
    /// </summary>
    private async Task<List<ObjectIdWithType>> LinkPermittedObjectsToDomains(IList<ObjectIdWithType> objectList, IEnumerable<int> domainIds, IEnumerable<int> areaIds, CancellationToken cancellationToken)
    {
        var permittedObjects = await objectsCompositeRepository.GetObjectsWithDocumentationEditPermission<ObjectIdWithType>(objectList, cancellationToken);

        await domainLinksRepository.AddDomainLinks(permittedObjects, domainIds);
        await areaLinksRepository.AddAreaLinks(permittedObjects, areaIds);

        return permittedObjects;
    }
}
