/*
 * Builds deferred queries over the domain table, narrowed first by an optional caller predicate
 * and then by one of several permission filters for the current user. Every permission-aware
 * method goes through the private GetBaseQueryAsync, which applies the predicate, awaits the
 * user's global permissions once and hands both to a filter delegate. The projected variants then
 * map the filtered query to TResult through AutoMapper, so the projection becomes part of the same
 * database query. The WithoutPermissions methods skip the permission lookup and are synchronous.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Domains;
using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

public class DomainsQueryProvider : IDomainsQueryProvider
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IMapper mapper;

    public DomainsQueryProvider(CustomRepositoryContext customRepositoryContext, IGlobalPermissionsRepository globalPermissionsRepository, IBaseCurrentUserService currentUserService, IMapper mapper)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.globalPermissionsRepository = globalPermissionsRepository;
        this.currentUserService = currentUserService;
        this.mapper = mapper;
    }

    /// <summary>
    /// The permission lookup is awaited here, but the projected query itself still runs only when
    /// the caller enumerates it.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<Domains, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        var query = await GetBaseQueryAsync(filterExpression, cancellationToken);
        return query.ProjectTo<TResult>(this.mapper.ConfigurationProvider);
    }

    public Task<IQueryable<Domains>> GetBaseQueryWithAnyChildDocumentationViewFilterAsync(Expression<Func<Domains, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((query, globalPermissions) => query.FilterWithAnyNestedAreaByVisibility(
            this.customRepositoryContext,
            this.currentUserService,
            globalPermissions), filterExpression, cancellationToken);
    }

    /// <summary>
    /// Projects the result of GetBaseQueryByDocumentationEditAsync, so the
    /// FilterByDocumentationEdit step stays part of the projected query.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(Expression<Func<Domains, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        var query = await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken);
        return query.ProjectTo<TResult>(this.mapper.ConfigurationProvider);
    }

    public Task<IQueryable<Domains>> GetBaseQueryWithAnyChildDocumentationEditFilterAsync(Expression<Func<Domains, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((query, globalPermissions) => query.FilterWithAnyNestedAreaByDocumentationEdit(
            this.customRepositoryContext,
            this.currentUserService,
            globalPermissions), filterExpression, cancellationToken);
    }

    public Task<IQueryable<Domains>> GetBaseQueryAsync(Expression<Func<Domains, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((query, globalPermissions) => query.FilterByVisibility(
            this.customRepositoryContext,
            this.currentUserService,
            globalPermissions), filterExpression, cancellationToken);
    }

    /// <summary>
    /// No permission lookup happens, so callers get every domain matching the predicate regardless
    /// of the current user.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<Domains, bool>> filterExpression = null)
    {
        var query = GetQuery(filterExpression);
        return query.ProjectTo<TResult>(this.mapper.ConfigurationProvider);
    }

    public IQueryable<Domains> GetBaseQueryWithoutPermissions(Expression<Func<Domains, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression);
    }

    /// <summary>
    /// A null predicate leaves the query unfiltered, covering every domain row.
    /// </summary>
    private IQueryable<Domains> GetQuery(Expression<Func<Domains, bool>> filterExpression = null)
    {
        var query = this.customRepositoryContext.Domains.AsQueryable();
        if (filterExpression != null)
            query = query.Where(filterExpression);
        return query;
    }

    /// <summary>
    /// Shared pipeline: the caller's predicate is applied first and the permission delegate
    /// composes on top of it, so both are combined in one deferred query.
    /// </summary>
    private async Task<IQueryable<Domains>> GetBaseQueryAsync(
    Func<IQueryable<Domains>, IPermissionsFull, IQueryable<Domains>> permissionFilterProvider,
    Expression<Func<Domains, bool>> filterExpression = null,
    CancellationToken cancellationToken = default)
    {
        var baseQuery = GetQuery(filterExpression);

        // The only awaited step; it loads the current user's global permissions, which each filter
        // extension receives along with the context and the user service.
        var globalPermissions = await this.globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider(baseQuery, globalPermissions);
    }

    /// <summary>
    /// Edit-permission counterpart of GetBaseQueryAsync, reused by
    /// GetProjectedBaseQueryByDocumentationEditAsync.
    /// </summary>
    public async Task<IQueryable<Domains>> GetBaseQueryByDocumentationEditAsync(Expression<Func<Domains, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return await GetBaseQueryAsync((query, globalPermissions) => query.FilterByDocumentationEdit(
            this.customRepositoryContext,
            this.currentUserService,
            globalPermissions), filterExpression, cancellationToken);
    }
}
