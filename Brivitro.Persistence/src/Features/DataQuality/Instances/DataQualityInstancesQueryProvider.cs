/*
 * Builds deferred queries over data quality rule instances, narrowed by an optional caller filter
 * and, on most paths, by the current user's permissions. Every entry point starts from GetQuery,
 * which applies the caller's filter. The permissioned paths then load the current user's global
 * permissions and pass the query to a view or edit permission filter. The projected variants
 * finally map rows to a requested type with AutoMapper. Nothing is executed here: callers receive
 * IQueryable values and run them later, so the underlying context must still be alive at that
 * point.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.DataQuality.Instances.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Persistence.Features.DataQuality.Instances;

public class DataQualityInstancesQueryProvider : IDataQualityInstancesQueryProvider
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IMapper mapper;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public DataQualityInstancesQueryProvider(
        CustomRepositoryContext customRepositoryContext,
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
    /// The permission filter runs on the entity before ProjectTo, so the filter expressions and
    /// permission rules see DqRuleInstances columns rather than the projected shape.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        var baseQuery = await GetBaseQueryAsync(filterExpression, cancellationToken);

        return baseQuery.ProjectTo<TResult>(mapper.ConfigurationProvider);
    }
    
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        var baseQuery = await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken);

        return baseQuery.ProjectTo<TResult>(mapper.ConfigurationProvider);
    }
    
    /// <summary>
    /// Passes the view rule to the private overload. The compiler picks that overload because the
    /// first argument is a lambda over a query and permissions, not an entity predicate.
    /// </summary>
    public Task<IQueryable<DqRuleInstances>> GetBaseQueryAsync(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync(
            (query, globalPermissions) => query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression,
            cancellationToken);
    }
    
    /// <summary>
    /// Skips the permission lookup entirely, so results include instances that the permissioned
    /// paths would filter out for the current user.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null)
    {
        var baseQuery = GetQuery(filterExpression);

        return baseQuery.ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    public IQueryable<DqRuleInstances> GetBaseQueryWithoutPermissions(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression);
    }

    /// <summary>
    /// A null filter leaves the query unrestricted, returning every row of DqRuleInstances.
    /// </summary>
    private IQueryable<DqRuleInstances> GetQuery(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null)
    {
        var baseQuery = customRepositoryContext.DqRuleInstances.AsQueryable();

        if (filterExpression != null)
        {
            baseQuery = baseQuery.Where(filterExpression);
        }

        return baseQuery;
    }
    
    /// <summary>
    /// Permissions are fetched once per call and handed to the delegate, so the same base query can
    /// be narrowed by either the view or the edit rule.
    /// </summary>
    private async Task<IQueryable<DqRuleInstances>> GetBaseQueryAsync(
        Func<IQueryable<DqRuleInstances>, IPermissionsFull, IQueryable<DqRuleInstances>> permissionFilterProvider,
        Expression<Func<DqRuleInstances, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        var baseQuery = GetQuery(filterExpression);

        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider(baseQuery, globalPermissions);
    }
    
    /// <summary>
    /// Same flow as the view path, but with FilterByDocumentationEdit in place of the view filter.
    /// </summary>
    public async Task<IQueryable<DqRuleInstances>> GetBaseQueryByDocumentationEditAsync(
        Expression<Func<DqRuleInstances, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return await GetBaseQueryAsync(
            (query, globalPermissions) => query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression,
            cancellationToken);
    }
}
