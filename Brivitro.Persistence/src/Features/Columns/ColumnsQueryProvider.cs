/*
 * Builds Entity Framework queries over repository columns, either raw or narrowed by the current
 * user's rights. Each permission-aware method first applies the caller's optional filter to the
 * Columns set, then awaits the user's global permissions and passes both to a view or edit filter
 * from PermissionFilterExtensions. The projected variants then map the filtered query with
 * AutoMapper's ProjectTo. The only database read here is the global permissions; callers enumerate
 * the returned queries. The two search methods start from the view-filtered query, so only columns
 * the user may see are compared or paired.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Persistence.Features.Columns;

using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

/// <summary>
/// Builds column queries restricted by the current user's documentation view or edit rights (table columns and
/// report columns each through their own permission view), or unrestricted when asked.
/// </summary>
internal class ColumnsQueryProvider : IColumnsQueryProvider
{
    /// <summary>
    /// Every query built here starts from this context's Columns, GlossaryMappings or GlossaryTerms
    /// sets.
    /// </summary>
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IMapper mapper;
    private readonly IBaseCurrentUserService currentUserService;
    /// <summary>
    /// Supplies the current user's global permissions, which decide whether the per-column
    /// permission views are consulted at all.
    /// </summary>
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public ColumnsQueryProvider(CustomRepositoryContext customRepositoryContext,
        IMapper mapper,
        IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.mapper = mapper;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Projection comes after permission filtering, so the mapped shape covers only columns that
    /// passed; ProjectTo keeps the result a database query.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<Columns, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => (await GetBaseQueryAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);

    /// <summary>
    /// Same as the projected view query, but the permission step requires documentation edit rather
    /// than view.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(Expression<Func<Columns, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => (await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);

    /// <summary>
    /// Passes a closure that chooses the view rule; the private overload supplies the global
    /// permissions it receives.
    /// </summary>
    public Task<IQueryable<Columns>> GetBaseQueryAsync(Expression<Func<Columns, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => GetBaseQueryAsync((query, globalPermissions) =>
            query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);

    public Task<IQueryable<Columns>> GetBaseQueryByDocumentationEditAsync(Expression<Func<Columns, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => GetBaseQueryAsync((query, globalPermissions) =>
            query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);

    /// <summary>
    /// No permission filter and nothing awaited: the optional filter is the only restriction.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<Columns, bool>> filterExpression = null)
        => GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);

    public IQueryable<Columns> GetBaseQueryWithoutPermissions(Expression<Func<Columns, bool>> filterExpression = null)
        => GetQuery(filterExpression);

    /// <summary>
    /// Other visible columns whose name or title equals the given column's name or title, ignoring case; the
    /// column itself is left out.
    /// </summary>
    public Task<IQueryable<Columns>> GetSimilarColumnsByTitleOrNameQueryAsync(Columns column, CancellationToken cancellationToken)
    {
        // The values are copied into locals, so the expression captures plain values rather than
        // the entity. A blank or whitespace-only name or title becomes null and takes no part in
        // the match; if both are blank, no row can pass and the query is empty. Example: Name
        // "OrderId" and Title "Order" match another column named "order" or titled "ORDERID".
        int columnId = column.ColumnId;
        string name = string.IsNullOrWhiteSpace(column.Name) ? null : column.Name.ToLower();
        string title = string.IsNullOrWhiteSpace(column.Title) ? null : column.Title.ToLower();

        return GetBaseQueryAsync(other => other.ColumnId != columnId
                                          && ((name != null && (other.Name.ToLower() == name || other.Title.ToLower() == name))
                                              || (title != null && (other.Name.ToLower() == title || other.Title.ToLower() == title))),
            cancellationToken);
    }

    /// <summary>
    /// Pairs of a glossary term linked to the given column and another visible column linked to the same term.
    /// </summary>
    public async Task<IQueryable<ColumnsLinkedByTermsModel>> GetLinkedColumnsByTermsQueryAsync(int columnId, CancellationToken cancellationToken)
    {
        // Only mappings with the column type string are used, so their ElementId refers to a
        // column id.
        string columnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);
        var columnMappings = customRepositoryContext.GlossaryMappings.Where(mapping => mapping.ElementType == columnType);
        // Terms linked to the given column; this stays a subquery inside the final query.
        var termIds = columnMappings.Where(mapping => mapping.ElementId == columnId).Select(mapping => mapping.TermId);
        // Visible columns without the given one, so the given column's own mapping finds no
        // partner.
        var visibleColumns = await GetBaseQueryAsync(column => column.ColumnId != columnId, cancellationToken);

        // Each mapping of a shared term gives one row per visible column it names. A column
        // sharing two terms with the given one appears twice, once per term. ElementId is
        // nullable, hence the cast on the join key.
        return from mapping in columnMappings
               where termIds.Contains(mapping.TermId)
               join column in visibleColumns on mapping.ElementId equals (int?)column.ColumnId
               join term in customRepositoryContext.GlossaryTerms on mapping.TermId equals term.TermId
               select new ColumnsLinkedByTermsModel { Term = term, Column = column };
    }

    private IQueryable<Columns> GetQuery(Expression<Func<Columns, bool>> filterExpression = null)
    {
        // A null filter leaves every column in the query.
        IQueryable<Columns> query = customRepositoryContext.Columns;
        return filterExpression is null ? query : query.Where(filterExpression);
    }

    private async Task<IQueryable<Columns>> GetBaseQueryAsync(Func<IQueryable<Columns>, IPermissionsFull, IQueryable<Columns>> permissionFilterProvider,
        Expression<Func<Columns, bool>> filterExpression, CancellationToken cancellationToken)
    {
        var query = GetQuery(filterExpression);
        // Fetched once per call and passed to the filter. If this returns null, the filter checks
        // cache_permissions_repository_full inside the query instead.
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        return permissionFilterProvider(query, globalPermissions);
    }
}
