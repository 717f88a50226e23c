/*
 * Builds Entity Framework queries over the Lookups set, first narrowed by an optional caller
 * filter and then, on the permission-aware paths, by a filter that uses the current user's global
 * permissions. Every path starts in GetQuery. The permission-aware paths load the global
 * permissions asynchronously and hand the filtered query and those permissions to either the
 * visibility filter or the documentation-edit filter. They return a query that has not yet run.
 * Projected variants map it to a caller-chosen type with AutoMapper's ProjectTo, so mapping is
 * part of the database query. The WithoutPermissions variants skip the permission lookup and
 * return synchronously.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Models = Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Lookups;

internal class LookupsQueryProvider : ILookupsQueryProvider
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    private readonly IMapper _mapper;
    private readonly IBaseCurrentUserService _currentUserService;
    private readonly IGlobalPermissionsRepository _globalPermissionsRepository;

    public LookupsQueryProvider(CustomRepositoryContext customRepositoryContext, IMapper mapper,
        IBaseCurrentUserService currentUserService, IGlobalPermissionsRepository globalPermissionsRepository)
    {
        _customRepositoryContext = customRepositoryContext;
        _mapper = mapper;
        _currentUserService = currentUserService;
        _globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Filters before projecting, so the permission predicates apply to the Lookups entity rather
    /// than to TResult.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Models.Lookups, bool>> filterExpression =
            null, CancellationToken cancellationToken = default)
    {
        var query = await GetBaseQueryAsync(filterExpression, cancellationToken);
        return query.ProjectTo<TResult>(_mapper.ConfigurationProvider);
    }
    
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<Models.Lookups, bool>> filterExpression =
            null, CancellationToken cancellationToken = default)
    {
        var query = await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken);
        return query.ProjectTo<TResult>(_mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Passes the visibility filter to the private overload; the lambda captures the context and
    /// current-user service, which the extension uses together with the permissions loaded there.
    /// </summary>
    public Task<IQueryable<Models.Lookups>> GetBaseQueryAsync(Expression<Func<Models.Lookups, bool>> filterExpression =
        null, CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((query, globalPermissions) =>
            query.FilterByVisibility(_customRepositoryContext, _currentUserService, globalPermissions), filterExpression, cancellationToken);
    }

    /// <summary>
    /// Nothing here restricts rows beyond filterExpression, so callers get every matching lookup
    /// regardless of the current user.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<Models.Lookups, bool>> filterExpression = null)
    {
        var query = GetQuery(filterExpression);
        return query.ProjectTo<TResult>(_mapper.ConfigurationProvider);
    }

    public IQueryable<Models.Lookups> GetBaseQueryWithoutPermissions(
        Expression<Func<Models.Lookups, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression);
    }

    /// <summary>
    /// A null filter leaves the whole Lookups set; no database call happens until the caller
    /// enumerates the result.
    /// </summary>
    private IQueryable<Models.Lookups> GetQuery(Expression<Func<Models.Lookups, bool>> filterExpression = null)
    {
        IQueryable<Models.Lookups> query = _customRepositoryContext.Lookups;
        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }

        return query;
    }
    
    /// <summary>
    /// Shared by both permission paths: the caller filter is applied first, global permissions are
    /// fetched once per call, and only then does the delegate add its permission predicates.
    /// </summary>
    private async Task<IQueryable<Models.Lookups>> GetBaseQueryAsync(
        Func<IQueryable<Models.Lookups>, Repository.EntityFrameworkModel.Interfaces.IPermissionsFull, IQueryable<Models.Lookups>> permissionFilterProvider,
        Expression<Func<Models.Lookups, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        var baseQuery = GetQuery(filterExpression);

        var globalPermissions =
            await _globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        
        return permissionFilterProvider(baseQuery, globalPermissions);
    }


    /// <summary>
    /// Same flow as GetBaseQueryAsync, but the delegate applies FilterByDocumentationEdit instead
    /// of the visibility filter.
    /// </summary>
    public async Task<IQueryable<Models.Lookups>> GetBaseQueryByDocumentationEditAsync(Expression<Func<Models.Lookups, bool>> filterExpression =
        null, CancellationToken cancellationToken = default)
    {
        return await GetBaseQueryAsync((query, globalPermissions) =>
            query.FilterByDocumentationEdit(_customRepositoryContext, _currentUserService, globalPermissions), filterExpression, cancellationToken);
    }
}
