/*
 * Turns an embedded SQL resource for one search group into a runnable query by replacing
 * placeholder tokens in the text. GetGroupQuery reads the resource, then AppendCustomFields and
 * AppendCustomPermissionFilters each substitute their tokens in turn. customFieldDefinitions is
 * state shared with subclasses: SetCustomFieldDefinitions fills it, and it is read whenever
 * FilterSubqueries is built, so callers load it first. Subclasses implement GetQuery and compose
 * the outer statement.
 */
using Brivitro.Persistence;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;
using Brivitro.Shared.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal abstract class BaseQueryBuilder
{
    protected readonly ISearchParameterService searchParameterService;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Stays null until SetCustomFieldDefinitions runs; each later call overwrites it.
    /// </summary>
    public IEnumerable<CustomFields> customFieldDefinitions = null;

    protected BaseQueryBuilder(ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
    {
        this.searchParameterService = searchParameterService;
        this.unitOfWork = unitOfWork;
    }

    public async Task SetCustomFieldDefinitions(CancellationToken ct)
    {
        // Loads the definitions through the unit of work's custom fields repository, using its
        // cache-backed call.
        this.customFieldDefinitions = await this.unitOfWork.CustomFieldsRepository.GetDefinitionsWithClassificatorsFromCache(ct);
    }

    public abstract Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default);

    /// <summary>
    /// Passes the definitions as they currently stand, which is null if they were never loaded.
    /// </summary>
    protected FilterSubqueries GetFiltersSubqueries(SearchGroup? group, SearchFilters searchFilters)
        => new(group, searchFilters, customFieldDefinitions, searchParameterService);


    protected string GetGroupQuery(SearchGroup group, SearchFilters searchFilters, bool globalViewer = false)
    {
        // The resource path depends on both the group and globalViewer; it is then placed under
        // the Resources.Search prefix of this assembly's embedded resources.
        var baseQueryResourcePath = GetBaseQueryResourcePath(group, globalViewer);
        var fullResourcePath = $"Resources.Search.{baseQueryResourcePath}";
        string baseQuery = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), fullResourcePath);

        // Both steps work by plain text replacement, so a token absent from the resource leaves
        // the text unchanged.
        baseQuery = AppendCustomFields(baseQuery, searchFilters, group);
        baseQuery = AppendCustomPermissionFilters(baseQuery, searchFilters);

        return baseQuery;
    }

    private static string AppendCustomFields(string baseQuery, SearchFilters searchFilters, SearchGroup group)
    {
        // Collects every custom field column named in search-in entries starting with "field" and
        // in the text, integer and date filters; duplicates are removed.
        var customFields = searchFilters.SearchIn
            .Where(x => x.StartsWith("field"))
            .Concat(searchFilters.CustomFields.Keys)
            .Concat(searchFilters.IntegerCustomFields.Keys)
            .Concat(searchFilters.DateCustomFields.Keys)
            .Distinct()
            .Select(x => $"[{x.Replace("]", "]]")}]");

        // Example: SearchIn ["name","fieldA"] plus a text filter on "fieldA" collects one distinct
        // column, [fieldA]. The replacement text is then ", [asset].[fieldA]"; a name like "a]b"
        // becomes [a]]b].
        string customFieldFilters = string.Empty;
        // For Keyword, each column is emitted as a null literal aliased to the field name, for
        // example "null as [fieldA]". This keeps the column name present without reading any data;
        // other groups read it from [asset].
        var columnFormat = group == SearchGroup.Keyword ? "null as " : "[asset].";

        // With no custom fields collected, the token is replaced by an empty string, so no leading
        // comma is left behind.
        customFieldFilters = (customFields.Any()
                              ? ", " + string.Join(", ", customFields.Select(column => columnFormat + column))
                              : string.Empty);

        // string.Replace substitutes every occurrence of the token in the resource text.
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_CUSTOM_FIELD_NAME}", customFieldFilters);
        return baseQuery;
    }

    /// <summary>
    /// Adds custom permission filters injected into baseQuery.
    /// </summary>
    private string AppendCustomPermissionFilters(string baseQuery, SearchFilters searchFilters)
    {
        // Each property of PermissionsSubqueries fills exactly one of the ten permission tokens
        // below. All of them derive from the same searchFilters.
        var subqueries = new PermissionsSubqueries(searchFilters);

        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_COLUMN_PERMISSIONS_FILTERS}", subqueries.ColumnPermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_TABLE_PERMISSIONS_FILTERS}", subqueries.TablePermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_DATABASE_PERMISSIONS_FILTERS}", subqueries.DatabasePermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_LOOKUP_PERMISSIONS_FILTERS}", subqueries.LookupPermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_PROCEDURE_PERMISSIONS_FILTERS}", subqueries.ProcedurePermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_REPORT_PERMISSIONS_FILTERS}", subqueries.ReportPermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_REPORT_COLUMN_PERMISSIONS_FILTERS}", subqueries.ReportColumnPermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_TERM_PERMISSIONS_FILTERS}", subqueries.TermPermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_DOMAIN_PERMISSIONS_FILTERS}", subqueries.DomainPermissions);
        baseQuery = baseQuery.Replace("{@CUSTOM_PARAMETER_AREA_PERMISSIONS_FILTERS}", subqueries.AreaPermissions);

        return baseQuery;
    }
}
