/*
 * Builds deferred queries over Parameters rows. A private core starts from the context's
 * Parameters set and applies an optional caller predicate. For the permission-aware methods, it
 * then fetches the current user's global permissions and hands the query and permissions to a view
 * or edit filter extension. Projected variants run AutoMapper ProjectTo over that result so the
 * mapping is translated into the query, and the WithoutPermissions variants skip the permission
 * lookup entirely. Only the permissions fetch is awaited; rows are read when the caller enumerates
 * the query.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Persistence.Features.Parameters;

#nullable enable

public class ParameterQueryProvider(
    IBaseCurrentUserService currentUserService,
    CustomRepositoryContext customRepositoryContext,
    IGlobalPermissionsRepository globalPermissionsRepository,
    IMapper mapper)
    : IParameterQueryProvider
{
    private readonly IBaseCurrentUserService currentUserService = currentUserService;
    private readonly CustomRepositoryContext customRepositoryContext = customRepositoryContext;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository = globalPermissionsRepository;
    private readonly IMapper mapper = mapper;

    /// <summary>
    /// The entity type is written with its namespace path because, inside this namespace, the bare
    /// name Parameters binds to the namespace itself.
    /// </summary>
    public Task<IQueryable<Repository.EntityFrameworkModel.Models.Parameters>> GetBaseQueryAsync(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default) =>
        GetBaseQueryAsync(
            (query, globalPermissions) =>
                query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression,
            cancellationToken);

    /// <summary>
    /// Same path as the view query, differing only in using the documentation-edit filter.
    /// </summary>
    public async Task<IQueryable<Repository.EntityFrameworkModel.Models.Parameters>> GetBaseQueryByDocumentationEditAsync(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default) =>
        await GetBaseQueryAsync(
            (query, globalPermissions) =>
                query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression,
            cancellationToken);

    /// <summary>
    /// No permission check is made: every row matching filterExpression is returned, or every row
    /// when it is null.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null) =>
        GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);

    public IQueryable<Repository.EntityFrameworkModel.Models.Parameters> GetBaseQueryWithoutPermissions(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null) =>
        GetQuery(filterExpression);

    /// <summary>
    /// The permission filter is applied before ProjectTo, so it works on entity properties rather
    /// than on TResult members.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default) =>
        (await GetBaseQueryAsync(filterExpression, cancellationToken))
            .ProjectTo<TResult>(mapper.ConfigurationProvider);

    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default) =>
        (await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken))
            .ProjectTo<TResult>(mapper.ConfigurationProvider);
    
    /// <summary>
    /// The caller's predicate is applied first and the permission filter is composed on top, so the
    /// filter receives the already narrowed query.
    /// </summary>
    private async Task<IQueryable<Repository.EntityFrameworkModel.Models.Parameters>> GetBaseQueryAsync(
        Func<IQueryable<Repository.EntityFrameworkModel.Models.Parameters>, IPermissionsFull, IQueryable<Repository.EntityFrameworkModel.Models.Parameters>> permissionFilterProvider,
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        var baseQuery = GetQuery(filterExpression);
        // Global permissions are looked up on every call because the filter delegate needs them as
        // its second argument.
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider.Invoke(baseQuery, globalPermissions);
    }
    
    private IQueryable<Repository.EntityFrameworkModel.Models.Parameters> GetQuery(
        Expression<Func<Repository.EntityFrameworkModel.Models.Parameters, bool>>? filterExpression = null)
    {
        IQueryable<Repository.EntityFrameworkModel.Models.Parameters> result = customRepositoryContext.Parameters;

        // A null filter leaves the whole Parameters set unfiltered.
        if (filterExpression is not null)
        {
            result = result.Where(filterExpression);
        }

        return result;
    }
}
