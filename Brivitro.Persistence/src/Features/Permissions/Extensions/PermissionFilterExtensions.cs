/*
 * Adds row-level permission filters to Entity Framework queries over repository objects. Each
 * public extension chooses a right (view, edit or manage external queries) and a per-object rule,
 * then calls the shared Filter. When global permissions are passed, Filter decides the
 * repository-wide right in memory; when none are passed, it ORs the rule with an EXISTS on the
 * repository cache table. Object rules use ObjectIds to turn a permission view or cache table into
 * a subquery of ids for the current user. Related rows such as relations, triggers or links are
 * filtered through the ids of the objects they depend on. No query runs here; callers compose and
 * execute the result.
 */
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Ef = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Extensions;

/// <summary>
/// Permission filters for the repository's queries. A row passes when the current user holds the right on the
/// whole repository (the global permissions, or cache_permissions_repository_full when none are given), or when
/// the object's permission view (permissions_*_full_v) or cache table (cache_permissions_*_full) holds the right
/// for that user and object. Edit implies view. Everything stays an expression, so EF Core runs it in the database.
/// </summary>
public static class PermissionFilterExtensions
{
    /// <summary>
    /// View is met by the view or the edit flag, Edit only by the edit flag, and
    /// ManageExternalQueries only by its own flag. HasRight applies this mapping in memory and
    /// RowHas applies it in SQL.
    /// </summary>
    private enum Right
    {
        View,
        Edit,
        ManageExternalQueries
    }

    /// <summary>
    /// Only the child checks of FilterDatabasesBySelfOrChildren compare against this, and only when
    /// history is excluded.
    /// </summary>
    private const string DELETED_STATUS = "D";

    #region Database objects

    /// <summary>
    /// A table passes when permissions_tables_full_v has a row for the user and that table with
    /// view or edit set.
    /// </summary>
    public static IQueryable<Ef.Tables> FilterByDocumentationView(this IQueryable<Ef.Tables> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTables(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// Same source as the view filter, but only the edit flag counts.
    /// </summary>
    public static IQueryable<Ef.Tables> FilterByDocumentationEdit(this IQueryable<Ef.Tables> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTables(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// Procedures are checked against permissions_procedures_full_v by ProcedureId.
    /// </summary>
    public static IQueryable<Ef.Procedures> FilterByDocumentationView(this IQueryable<Ef.Procedures> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterProcedures(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// A procedure is visible where its documentation may be viewed.
    /// </summary>
    public static IQueryable<Ef.Procedures> FilterByVisibility(this IQueryable<Ef.Procedures> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterProcedures(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// Edit on a procedure needs its own edit flag; viewing rights do not help.
    /// </summary>
    public static IQueryable<Ef.Procedures> FilterByDocumentationEdit(this IQueryable<Ef.Procedures> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterProcedures(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// Reports are checked against permissions_reports_full_v by ReportId.
    /// </summary>
    public static IQueryable<Ef.Reports> FilterByDocumentationView(this IQueryable<Ef.Reports> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterReports(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// As the report view filter, with edit required.
    /// </summary>
    public static IQueryable<Ef.Reports> FilterByDocumentationEdit(this IQueryable<Ef.Reports> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterReports(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// Columns use one of two sources depending on whether they belong to a report; see
    /// FilterColumns.
    /// </summary>
    public static IQueryable<Ef.Columns> FilterByDocumentationView(this IQueryable<Ef.Columns> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterColumns(query, repositoryContext, currentUserService, permissions, Right.View);

    public static IQueryable<Ef.Columns> FilterByDocumentationEdit(this IQueryable<Ef.Columns> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterColumns(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// Parameters have no permission rows of their own; FilterParameters checks the program or
    /// report that owns each one.
    /// </summary>
    public static IQueryable<Ef.Parameters> FilterByDocumentationView(this IQueryable<Ef.Parameters> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterParameters(query, repositoryContext, currentUserService, permissions, Right.View);

    public static IQueryable<Ef.Parameters> FilterByDocumentationEdit(this IQueryable<Ef.Parameters> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterParameters(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// A trigger follows the table it belongs to.
    /// </summary>
    public static IQueryable<Ef.Triggers> FilterByDocumentationView(this IQueryable<Ef.Triggers> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTriggers(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// Edit on a trigger needs edit on its table.
    /// </summary>
    public static IQueryable<Ef.Triggers> FilterByDocumentationEdit(this IQueryable<Ef.Triggers> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTriggers(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// A relationship is shown only when both its primary key table and its foreign key table are.
    /// </summary>
    public static IQueryable<Ef.TablesRelations> FilterByDocumentationView(this IQueryable<Ef.TablesRelations> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // One subquery of visible table ids serves both ends. Example: with tables 1 and 2
            // visible, a relation from 1 to 2 passes and a relation from 1 to 3 is dropped.
            var tableIds = ObjectIds(repositoryContext.PermissionsTablesFullV, userId, Right.View);
            return relation => tableIds.Contains(relation.PkTableId) && tableIds.Contains(relation.FkTableId);
        });

    /// <summary>
    /// A relationship column pair is shown only when both of its columns are.
    /// </summary>
    public static IQueryable<Ef.TablesRelationsColumns> FilterByDocumentationView(this IQueryable<Ef.TablesRelationsColumns> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // Only table-column permissions are used, with no report-column branch as in
            // FilterColumns. Both the foreign key column and the primary key column must be
            // listed.
            var columnIds = ObjectIds(repositoryContext.PermissionsColumnsFullV, userId, Right.View);
            return pair => columnIds.Contains(pair.ColumnFkId) && columnIds.Contains(pair.ColumnPkId);
        });

    /// <summary>
    /// A data quality rule instance follows the table it checks.
    /// </summary>
    public static IQueryable<Ef.DqRuleInstances> FilterByDocumentationView(this IQueryable<Ef.DqRuleInstances> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterRuleInstances(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// Editing a rule instance needs edit on the table it checks.
    /// </summary>
    public static IQueryable<Ef.DqRuleInstances> FilterByDocumentationEdit(this IQueryable<Ef.DqRuleInstances> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterRuleInstances(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// A cached lineage flow is shown when the databases of its processor and of each side it has may be viewed.
    /// </summary>
    public static IQueryable<Ef.CacheDataFlows> FilterByDocumentationView(this IQueryable<Ef.CacheDataFlows> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // Database-level cache rows are used rather than per-object views, and a missing
            // inflow or outflow side is skipped. Example: processor database 3, no inflow and
            // outflow database 7 pass only if the user may view databases 3 and 7.
            var databaseIds = ObjectIds(repositoryContext.CachePermissionsDatabasesFull, userId, Right.View);
            return flow => databaseIds.Contains(flow.ProcessorDatabaseId)
                           && (flow.InflowObjectDatabaseId == null || databaseIds.Contains(flow.InflowObjectDatabaseId.Value))
                           && (flow.OutflowObjectDatabaseId == null || databaseIds.Contains(flow.OutflowObjectDatabaseId.Value));
        });

    #endregion

    #region Glossary terms and lookups

    /// <summary>
    /// Terms are checked against permissions_terms_full_v; this and FilterByVisibility apply the
    /// same view rule.
    /// </summary>
    public static IQueryable<Ef.GlossaryTerms> FilterByDocumentationView(this IQueryable<Ef.GlossaryTerms> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTerms(query, repositoryContext, currentUserService, permissions, Right.View);

    public static IQueryable<Ef.GlossaryTerms> FilterByVisibility(this IQueryable<Ef.GlossaryTerms> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTerms(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// As the term view filter, with edit required.
    /// </summary>
    public static IQueryable<Ef.GlossaryTerms> FilterByDocumentationEdit(this IQueryable<Ef.GlossaryTerms> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterTerms(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// A relationship is shown only when both of its terms are.
    /// </summary>
    public static IQueryable<Ef.GlossaryTermRelationships> FilterByVisibility(this IQueryable<Ef.GlossaryTermRelationships> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // A relationship where only the source term or only the destination term is visible is
            // dropped.
            var termIds = ObjectIds(repositoryContext.PermissionsTermsFullV, userId, Right.View);
            return relationship => termIds.Contains(relationship.SourceTermId) && termIds.Contains(relationship.DestinationTermId);
        });

    /// <summary>
    /// A mapping is shown when its term is.
    /// </summary>
    public static IQueryable<Ef.GlossaryMappings> FilterByVisibility(this IQueryable<Ef.GlossaryMappings> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // Only the term is checked; the mapped element's own rights are not consulted here.
            var termIds = ObjectIds(repositoryContext.PermissionsTermsFullV, userId, Right.View);
            return mapping => termIds.Contains(mapping.TermId);
        });

    /// <summary>
    /// Lookups are checked against permissions_lookups_full_v; the view and visibility variants
    /// apply the same rule.
    /// </summary>
    public static IQueryable<Ef.Lookups> FilterByDocumentationView(this IQueryable<Ef.Lookups> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterLookups(query, repositoryContext, currentUserService, permissions, Right.View);

    public static IQueryable<Ef.Lookups> FilterByVisibility(this IQueryable<Ef.Lookups> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterLookups(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// As the lookup view filter, with edit required.
    /// </summary>
    public static IQueryable<Ef.Lookups> FilterByDocumentationEdit(this IQueryable<Ef.Lookups> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterLookups(query, repositoryContext, currentUserService, permissions, Right.Edit);

    #endregion

    #region Domains and areas

    /// <summary>
    /// Domain rights come from cache_permissions_domains_full; with withNestedAreas false, areas
    /// play no part.
    /// </summary>
    public static IQueryable<Ef.Domains> FilterByVisibility(this IQueryable<Ef.Domains> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDomains(query, repositoryContext, currentUserService, permissions, Right.View, withNestedAreas: false);

    public static IQueryable<Ef.Domains> FilterByDocumentationEdit(this IQueryable<Ef.Domains> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDomains(query, repositoryContext, currentUserService, permissions, Right.Edit, withNestedAreas: false);

    /// <summary>
    /// A domain is kept when it may be viewed itself or when any area in it may be.
    /// </summary>
    public static IQueryable<Ef.Domains> FilterWithAnyNestedAreaByVisibility(this IQueryable<Ef.Domains> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDomains(query, repositoryContext, currentUserService, permissions, Right.View, withNestedAreas: true);

    /// <summary>
    /// As FilterWithAnyNestedAreaByVisibility, except that both the domain check and the area check
    /// need edit.
    /// </summary>
    public static IQueryable<Ef.Domains> FilterWithAnyNestedAreaByDocumentationEdit(this IQueryable<Ef.Domains> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDomains(query, repositoryContext, currentUserService, permissions, Right.Edit, withNestedAreas: true);

    /// <summary>
    /// Business domains are kept only when <paramref name="includeBusinessDomains"/> is set; data domains always.
    /// </summary>
    public static IQueryable<Ef.Domains> TakeDataDomainsOnly(this IQueryable<Ef.Domains> query, bool includeBusinessDomains)
    {
        // The query is returned unchanged, so no domain type is removed.
        if (includeBusinessDomains)
        {
            return query;
        }

        // The type string is computed in memory and compared with Domain.Type in the database.
        // Every row whose type differs is removed, not only business domains.
        string dataDomainType = CommonModels.Models.Features.Domains.DomainType.TypeToString(
            CommonModels.Models.Features.Domains.DomainType.DomainTypeEnum.Data);
        return query.Where(domain => domain.Type == dataDomainType);
    }

    public static IQueryable<Ef.DomainLinks> FilterByVisibility(this IQueryable<Ef.DomainLinks> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // Links are filtered by their domain alone; the linked object's rights are not
            // consulted.
            var domainIds = ObjectIds(repositoryContext.CachePermissionsDomainsFull, userId, Right.View);
            return link => domainIds.Contains(link.DomainId);
        });

    /// <summary>
    /// Areas are checked against permissions_areas_full_v by AreaId.
    /// </summary>
    public static IQueryable<Ef.Areas> FilterByVisibility(this IQueryable<Ef.Areas> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterAreas(query, repositoryContext, currentUserService, permissions, Right.View);

    public static IQueryable<Ef.Areas> FilterByDocumentationEdit(this IQueryable<Ef.Areas> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterAreas(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// An area link is shown when its area is.
    /// </summary>
    public static IQueryable<Ef.AreaLinks> FilterByAreaVisibility(this IQueryable<Ef.AreaLinks> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => Filter(query, repositoryContext, currentUserService, permissions, Right.View, userId =>
        {
            // Uses the same area source as FilterAreas; the linked object is not checked.
            var areaIds = ObjectIds(repositoryContext.PermissionsAreasFullV, userId, Right.View);
            return link => areaIds.Contains(link.AreaId);
        });

    #endregion

    #region Databases, reporting sources and glossaries

    /// <summary>
    /// The database itself must carry the right (its own cache row); its children do not count.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterByDocumentationView(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDatabasesBySelf(query, repositoryContext, currentUserService, permissions, Right.View);

    /// <summary>
    /// Edit is taken from the database's own cache row; children with edit do not count.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterByDocumentationEdit(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDatabasesBySelf(query, repositoryContext, currentUserService, permissions, Right.Edit);

    /// <summary>
    /// Unlike View and Edit, this right is implied by no other flag. A database passes only when
    /// ManageExternalQueries is 1, either globally or on its own cache row.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterByManageExternalQueries(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDatabasesBySelf(query, repositoryContext, currentUserService, permissions, Right.ManageExternalQueries);

    /// <summary>
    /// The type restriction is applied before the right. A null supportedTypes leaves types
    /// unrestricted, while an empty list leaves no database.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterByManageExternalQueriesForDataQuality(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions,
        IEnumerable<string> supportedTypes)
        => OfSupportedTypes(query, supportedTypes).FilterByManageExternalQueries(repositoryContext, currentUserService, permissions);

    /// <summary>
    /// A database is kept when it may be viewed itself or when any of its tables, programs, reports, glossary
    /// terms or lookups may be. Without <paramref name="includeHistory"/> deleted children do not count.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterDatabaseBySelfOrAnyChildrenDocumentationView(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null,
        bool includeHistory = true)
        => FilterDatabasesBySelfOrChildren(query, repositoryContext, currentUserService, permissions, Right.View, includeHistory, ChildKinds.All);

    /// <summary>
    /// One child with edit is enough to keep its database. When includeHistory is false, deleted
    /// children are ignored.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterDatabaseBySelfOrAnyChildrenDocumentationEdit(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null,
        bool includeHistory = true)
        => FilterDatabasesBySelfOrChildren(query, repositoryContext, currentUserService, permissions, Right.Edit, includeHistory, ChildKinds.All);

    /// <summary>
    /// Data quality runs on tables: only databases of a supported type count, through themselves or their tables.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterDatabaseBySelfOrAnyChildrenDocumentationViewForDataQuality(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions,
        IEnumerable<string> supportedTypes)
        => FilterDatabasesBySelfOrChildren(OfSupportedTypes(query, supportedTypes), repositoryContext, currentUserService, permissions,
            Right.View, includeHistory: false, ChildKinds.Tables);

    /// <summary>
    /// Only tables count as children, and deleted tables never count, because history is always
    /// excluded here.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterDatabaseBySelfOrAnyChildrenForDataQualityDocumentationEdit(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions,
        IEnumerable<string> supportedTypes)
        => FilterDatabasesBySelfOrChildren(OfSupportedTypes(query, supportedTypes), repositoryContext, currentUserService, permissions,
            Right.Edit, includeHistory: false, ChildKinds.Tables);

    /// <summary>
    /// A reporting source is kept when it may be viewed itself or when any of its reports may be.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterReportingByVisibility(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null,
        bool includeHistory = true)
        => FilterDatabasesBySelfOrChildren(query, repositoryContext, currentUserService, permissions, Right.View, includeHistory, ChildKinds.Reports);

    /// <summary>
    /// A glossary is kept when it may be viewed itself or when any of its terms may be.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterGlossariesByVisibility(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions = null)
        => FilterDatabasesBySelfOrChildren(query, repositoryContext, currentUserService, permissions, Right.View, includeHistory: true, ChildKinds.Terms);

    /// <summary>
    /// Visibility by the class of the databases listed: glossaries through their terms, reporting sources through
    /// their reports, other sources through any of their children.
    /// </summary>
    public static IQueryable<Ef.Databases> FilterByVisibility(this IQueryable<Ef.Databases> query,
        RepositoryDbContext repositoryContext, IBaseCurrentUserService currentUserService, IPermissionsFull permissions,
        string databaseClass)
    {
        // The class string must equal the glossary type string exactly; it is not normalised.
        if (databaseClass == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary))
        {
            return query.FilterGlossariesByVisibility(repositoryContext, currentUserService, permissions);
        }

        // Reporting sources are checked through their reports, with deleted reports counted.
        if (databaseClass == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Reporting))
        {
            return query.FilterReportingByVisibility(repositoryContext, currentUserService, permissions);
        }

        // Any other class, including null, falls back to the check over all child kinds with
        // deleted children counted.
        return query.FilterDatabaseBySelfOrAnyChildrenDocumentationView(repositoryContext, currentUserService, permissions);
    }

    #endregion

    #region Dashboards

    /// <summary>
    /// Only a global administrator keeps the dashboards; anybody else gets none.
    /// </summary>
    public static IQueryable<Ef.Dashboards> FilterByGlobalAdmin(this IQueryable<Ef.Dashboards> query, IPermissionsFull permissions)
    {
        // A null permissions object counts as not admin, and so does any Admin value other than 1.
        bool isAdmin = permissions != null && permissions.Admin == 1;
        // Where(dashboard => false) still returns a query, which yields no rows, so callers can
        // keep composing on it.
        return isAdmin ? query : query.Where(dashboard => false);
    }

    #endregion

    #region Rules per object

    /// <summary>
    /// Each kind is its own bit, so FilterDatabasesBySelfOrChildren can test each one with HasFlag;
    /// All combines all five into 31.
    /// </summary>
    [Flags]
    private enum ChildKinds
    {
        Tables = 1,
        Procedures = 2,
        Reports = 4,
        Terms = 8,
        Lookups = 16,
        All = Tables | Procedures | Reports | Terms | Lookups
    }

    private static IQueryable<Ef.Tables> FilterTables(IQueryable<Ef.Tables> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // ids is a subquery of table ids, not a loaded list; it becomes part of the outer
            // query's WHERE.
            var ids = ObjectIds(context.PermissionsTablesFullV, userId, right);
            return table => ids.Contains(table.TableId);
        });

    private static IQueryable<Ef.Procedures> FilterProcedures(IQueryable<Ef.Procedures> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Same pattern as FilterTables, over the procedure permission view.
            var ids = ObjectIds(context.PermissionsProceduresFullV, userId, right);
            return procedure => ids.Contains(procedure.ProcedureId);
        });

    private static IQueryable<Ef.Reports> FilterReports(IQueryable<Ef.Reports> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            var ids = ObjectIds(context.PermissionsReportsFullV, userId, right);
            return report => ids.Contains(report.ReportId);
        });

    /// <summary>
    /// Table columns are read from permissions_columns_full_v, report columns from permissions_report_columns_full_v.
    /// </summary>
    private static IQueryable<Ef.Columns> FilterColumns(IQueryable<Ef.Columns> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Two id subqueries are built; the column decides which one applies.
            var tableColumnIds = ObjectIds(context.PermissionsColumnsFullV, userId, right);
            var reportColumnIds = ObjectIds(context.PermissionsReportColumnsFullV, userId, right);
            // A column with ReportId null counts as a table column and is looked up in the
            // table-column view; otherwise the report-column view decides. Example: column 42 with
            // ReportId 5 passes only if permissions_report_columns_full_v lists 42 for the user
            // with the right.
            return column => (column.ReportId == null && tableColumnIds.Contains(column.ColumnId))
                             || (column.ReportId != null && reportColumnIds.Contains(column.ColumnId));
        });

    /// <summary>
    /// A parameter follows its program, or its report for report parameters.
    /// </summary>
    private static IQueryable<Ef.Parameters> FilterParameters(IQueryable<Ef.Parameters> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Program and report ids are taken with the same right that was asked for the
            // parameter.
            var procedureIds = ObjectIds(context.PermissionsProceduresFullV, userId, right);
            var reportIds = ObjectIds(context.PermissionsReportsFullV, userId, right);
            // A parameter with neither a program nor a report never passes; one with both passes
            // if either owner grants the right.
            return parameter => (parameter.ProcedureId != null && procedureIds.Contains(parameter.ProcedureId.Value))
                                || (parameter.ReportId != null && reportIds.Contains(parameter.ReportId.Value));
        });

    private static IQueryable<Ef.Triggers> FilterTriggers(IQueryable<Ef.Triggers> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Triggers use their table's permission rows, so a right on the table carries over to
            // all its triggers.
            var tableIds = ObjectIds(context.PermissionsTablesFullV, userId, right);
            return trigger => tableIds.Contains(trigger.TableId);
        });

    private static IQueryable<Ef.DqRuleInstances> FilterRuleInstances(IQueryable<Ef.DqRuleInstances> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Rule instances likewise use their table's permission rows.
            var tableIds = ObjectIds(context.PermissionsTablesFullV, userId, right);
            return instance => tableIds.Contains(instance.TableId);
        });

    private static IQueryable<Ef.GlossaryTerms> FilterTerms(IQueryable<Ef.GlossaryTerms> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            var ids = ObjectIds(context.PermissionsTermsFullV, userId, right);
            return term => ids.Contains(term.TermId);
        });

    private static IQueryable<Ef.Lookups> FilterLookups(IQueryable<Ef.Lookups> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            var ids = ObjectIds(context.PermissionsLookupsFullV, userId, right);
            return lookup => ids.Contains(lookup.LookupId);
        });

    private static IQueryable<Ef.Areas> FilterAreas(IQueryable<Ef.Areas> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            var ids = ObjectIds(context.PermissionsAreasFullV, userId, right);
            return area => ids.Contains(area.AreaId);
        });

    /// <summary>
    /// With nested areas, a domain can also pass through any of its areas that grant the right.
    /// </summary>
    private static IQueryable<Ef.Domains> FilterDomains(IQueryable<Ef.Domains> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right, bool withNestedAreas)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            var domainIds = ObjectIds(context.CachePermissionsDomainsFull, userId, right);
            if (!withNestedAreas)
            {
                return domain => domainIds.Contains(domain.DomainId);
            }

            // Area ids are taken with the same right, so edit on an area lifts its domain only for
            // edit.
            var areaIds = ObjectIds(context.PermissionsAreasFullV, userId, right);
            // Domain ids of the areas that pass. Example: with no domain row for domain 4 but view
            // on area 12 of domain 4, domain 4 is kept.
            var domainIdsOfAreas = context.Areas.Where(area => areaIds.Contains(area.AreaId)).Select(area => area.DomainId);
            return domain => domainIds.Contains(domain.DomainId) || domainIdsOfAreas.Contains(domain.DomainId);
        });

    private static IQueryable<Ef.Databases> FilterDatabasesBySelf(IQueryable<Ef.Databases> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Only the database's own cache row counts here.
            var ids = ObjectIds(context.CachePermissionsDatabasesFull, userId, right);
            return database => ids.Contains(database.DatabaseId);
        });

    private static IQueryable<Ef.Databases> FilterDatabasesBySelfOrChildren(IQueryable<Ef.Databases> query, RepositoryDbContext context,
        IBaseCurrentUserService currentUserService, IPermissionsFull permissions, Right right, bool includeHistory, ChildKinds kinds)
        => Filter(query, context, currentUserService, permissions, right, userId =>
        {
            // Starts from the databases granted directly, then widens the set with the parent ids
            // of qualifying children, one Union for each requested kind. The whole chain stays a
            // single subquery.
            IQueryable<int> databaseIds = ObjectIds(context.CachePermissionsDatabasesFull, userId, right);
            if (kinds.HasFlag(ChildKinds.Tables))
            {
                var ids = ObjectIds(context.PermissionsTablesFullV, userId, right);
                // With includeHistory false, tables whose Status is "D" are skipped, so a database
                // visible only through deleted tables is dropped.
                databaseIds = databaseIds.Union(context.Tables
                    .Where(table => (includeHistory || table.Status != DELETED_STATUS) && ids.Contains(table.TableId))
                    .Select(table => table.DatabaseId));
            }

            if (kinds.HasFlag(ChildKinds.Procedures))
            {
                var ids = ObjectIds(context.PermissionsProceduresFullV, userId, right);
                // Procedures follow the same status rule as tables.
                databaseIds = databaseIds.Union(context.Procedures
                    .Where(procedure => (includeHistory || procedure.Status != DELETED_STATUS) && ids.Contains(procedure.ProcedureId))
                    .Select(procedure => procedure.DatabaseId));
            }

            if (kinds.HasFlag(ChildKinds.Reports))
            {
                var ids = ObjectIds(context.PermissionsReportsFullV, userId, right);
                // Reports follow the same status rule as tables.
                databaseIds = databaseIds.Union(context.Reports
                    .Where(report => (includeHistory || report.Status != DELETED_STATUS) && ids.Contains(report.ReportId))
                    .Select(report => report.DatabaseId));
            }

            if (kinds.HasFlag(ChildKinds.Terms))
            {
                var ids = ObjectIds(context.PermissionsTermsFullV, userId, right);
                // Terms have no status check, so includeHistory does not affect them; the same
                // holds for lookups below.
                databaseIds = databaseIds.Union(context.GlossaryTerms
                    .Where(term => ids.Contains(term.TermId))
                    .Select(term => term.DatabaseId));
            }

            if (kinds.HasFlag(ChildKinds.Lookups))
            {
                var ids = ObjectIds(context.PermissionsLookupsFullV, userId, right);
                databaseIds = databaseIds.Union(context.Lookups
                    .Where(lookup => ids.Contains(lookup.LookupId))
                    .Select(lookup => lookup.DatabaseId));
            }

            // A database passes when its id is in the combined set; Union also removes duplicate
            // ids.
            return database => databaseIds.Contains(database.DatabaseId);
        });

    private static IQueryable<Ef.Databases> OfSupportedTypes(IQueryable<Ef.Databases> query, IEnumerable<string> supportedTypes)
    {
        // Null means no restriction by type; an empty list leaves nothing, because Contains then
        // matches no type.
        if (supportedTypes == null)
        {
            return query;
        }

        // The sequence is materialised once, so EF Core receives a concrete list to translate into
        // an IN list.
        var types = supportedTypes.ToList();
        return query.Where(database => types.Contains(database.Type));
    }

    #endregion

    #region Shared machinery

    /// <summary>
    /// Applies the object rule unless the user holds the right on the whole repository. With the global
    /// permissions given, that is decided here; without them, cache_permissions_repository_full is asked in the
    /// same query.
    /// </summary>
    private static IQueryable<T> Filter<T>(IQueryable<T> query, RepositoryDbContext context, IBaseCurrentUserService currentUserService,
        IPermissionsFull permissions, Right right, Func<int, Expression<Func<T, bool>>> objectRule)
    {
        // The user id is read once and used by both the object rule and the repository check.
        int userId = currentUserService.Id;
        if (permissions != null)
        {
            // When the user holds the right on the whole repository, no object rule is built and
            // the query is returned unfiltered.
            return HasRight(permissions, right) ? query : query.Where(objectRule(userId));
        }

        // Without global permissions, the repository-wide right is looked up in
        // cache_permissions_repository_full, through a query that is built here but not run.
        var repositoryRows = context.CachePermissionsRepositoryFull.Where(RowHas<Ef.CachePermissionsRepositoryFull>(userId, right));
        Expression<Func<T, bool>> rule = objectRule(userId);
        // Queryable.Any over that query becomes an EXISTS subquery. It does not use the row
        // parameter, so it gives the same answer for every row.
        Expression anyRepositoryRow = Expression.Call(typeof(Queryable), nameof(Queryable.Any),
            new[] { typeof(Ef.CachePermissionsRepositoryFull) }, repositoryRows.Expression);
        // The EXISTS is ORed with the rule body, reusing the rule's own parameter so the new
        // lambda binds to the same row. In this branch the object rule is part of the SQL even
        // when the user holds the repository-wide right.
        return query.Where(Expression.Lambda<Func<T, bool>>(Expression.OrElse(anyRepositoryRow, rule.Body), rule.Parameters));
    }

    /// <summary>
    /// Flags are compared with 1, so 0 or any other value counts as not granted. Example:
    /// DocumentationView 0 with DocumentationEdit 1 passes both View and Edit.
    /// </summary>
    private static bool HasRight(IPermissionsFull permissions, Right right) => right switch
    {
        Right.View => permissions.DocumentationView == 1 || permissions.DocumentationEdit == 1,
        Right.Edit => permissions.DocumentationEdit == 1,
        _ => permissions.ManageExternalQueries == 1
    };

    /// <summary>
    /// Accepts any permission source derived from PermissionsObjectFullModel. The result is an id
    /// subquery, which EF Core places inside the outer WHERE.
    /// </summary>
    private static IQueryable<int> ObjectIds<TPermission>(IQueryable<TPermission> rows, int userId, Right right)
        where TPermission : Ef.PermissionsObjectFullModel
        => rows.Where(RowHas<TPermission>(userId, right)).Select(row => row.ObjectId);

    /// <summary>
    /// The per-row form of HasRight, plus the match on the user. Each right yields its own
    /// expression, so the SQL tests only the flags that right needs.
    /// </summary>
    private static Expression<Func<TPermission, bool>> RowHas<TPermission>(int userId, Right right)
        where TPermission : Ef.PermissionsObjectFullModel => right switch
    {
        // userId is captured by the lambda, and EF Core sends it as a query parameter.
        Right.View => row => row.UserId == userId && (row.DocumentationView == 1 || row.DocumentationEdit == 1),
        Right.Edit => row => row.UserId == userId && row.DocumentationEdit == 1,
        _ => row => row.UserId == userId && row.ManageExternalQueries == 1
    };

    #endregion
}
