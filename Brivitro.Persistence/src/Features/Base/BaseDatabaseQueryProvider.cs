/*
 * Builds deferred queries over Databases that subclasses root in their own BaseQuery. GetQuery
 * applies an optional caller filter first. The permission-aware paths then load the current user's
 * global permissions and pass the query and those permissions to a view or edit filter delegate.
 * Projected variants finally map the rows to a result type with AutoMapper ProjectTo. The
 * WithoutPermissions methods skip the permission fetch and filter entirely, so only the caller's
 * filter restricts the rows.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Base;

internal abstract class BaseDatabaseQueryProvider: IBaseDatabaseQueryProvider
{
    /// <summary>
    /// Resolved once per instance and available to subclasses as the glossary type string.
    /// </summary>
    protected readonly string glossaryObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
    protected readonly CustomRepositoryContext customRepositoryContext;
    protected readonly IMapper mapper;
    protected readonly IBaseCurrentUserService currentUserService;
    protected readonly IGlobalPermissionsRepository globalPermissionsRepository;
    /// <summary>
    /// Supplied by each subclass as the starting query. Every method here builds on it, so it must
    /// stay composable and unexecuted.
    /// </summary>
    protected abstract IQueryable<Databases> BaseQuery { get; }

    protected BaseDatabaseQueryProvider(CustomRepositoryContext customRepositoryContext, IMapper mapper, IBaseCurrentUserService currentUserService, 
        IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.mapper = mapper;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }
    
    /// <summary>
    /// Applies the view-permission filter first and then projects, so permission checks run against
    /// Databases columns before mapping.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
        => (await GetBaseQueryAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
        => (await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    
    /// <summary>
    /// Uses the documentation-view rule. The only awaited work is the permission lookup; the
    /// returned query runs when the caller enumerates it.
    /// </summary>
    public Task<IQueryable<Databases>> GetBaseQueryAsync(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default) =>
        GetBaseQueryAsync((query, globalPermissions) =>
            query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);
    
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<Databases, bool>>? filterExpression = null) =>
            GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);
    
    public IQueryable<Databases> GetBaseQueryWithoutPermissions(
        Expression<Func<Databases, bool>>? filterExpression = null) =>
            GetQuery(filterExpression);

    /// <summary>
    /// A null filter returns BaseQuery unchanged rather than adding an always-true Where.
    /// </summary>
    protected IQueryable<Databases> GetQuery(
        Expression<Func<Databases, bool>>? filterExpression = null)
    {
        if (filterExpression != null)
        {
            return BaseQuery.Where(filterExpression);
        }

        return BaseQuery;
    }

    /// <summary>
    /// The caller's filter is applied before the permission delegate, and the delegate receives
    /// that already-filtered query together with the user's global permissions.
    /// </summary>
    protected async Task<IQueryable<Databases>> GetBaseQueryAsync(
        Func<IQueryable<Databases>, IPermissionsFull, IQueryable<Databases>> permissionFilterProvider,
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
    {
        var query = GetQuery(filterExpression);
        
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        
        return permissionFilterProvider(query, globalPermissions);
    }
    
    /// <summary>
    /// Each subclass defines what counts as visible through a child.
    /// </summary>
    public abstract Task<IQueryable<Databases>> GetBaseQueryWithAnyChildVisibilityFilterAsync(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Same pipeline as the view variant, but it restricts rows to those the user may edit.
    /// </summary>
    public async Task<IQueryable<Databases>> GetBaseQueryByDocumentationEditAsync(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default) =>
        await GetBaseQueryAsync((query, globalPermissions) =>
                query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression, cancellationToken);
}
