/*
 * Builds queries over the trigger set of a repository context and can narrow them with a caller's
 * filter expression. The public async methods load the current user's global permissions and pass
 * the filtered query through a permission filter. The default is the documentation-view filter and
 * one method uses documentation-edit instead. Some of these methods then project the rows to a
 * result type through AutoMapper's ProjectTo. The WithoutPermissions methods skip the permission
 * step entirely. Every query is returned unexecuted, so callers can compose it further before
 * running it against the context.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Triggers = Brivitro.Repository.EntityFrameworkModel.Models.Triggers;

namespace Brivitro.Persistence.Features.Triggers;
using Triggers = Brivitro.Repository.EntityFrameworkModel.Models.Triggers;

public class TriggerQueryProvider : ITriggerQueryProvider
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IMapper mapper;

    public TriggerQueryProvider(CustomRepositoryContext customRepositoryContext,
        IGlobalPermissionsRepository globalPermissionsRepository,
        IBaseCurrentUserService currentUserService,
        IMapper mapper)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.mapper = mapper;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Triggers, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return (await GetBaseQueryAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Works like the projected base query but applies the documentation-edit permission filter
    /// instead of the documentation-view filter that the other async methods use.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<Triggers, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return (await GetBaseQueryAsync((query, globalPermissions) =>
        {
            return query.FilterByDocumentationEdit(customRepositoryContext,
                currentUserService,
                globalPermissions);
        }, filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Overload resolution picks the private overload because the first argument is a lambda over a
    /// query and permissions, and this lambda supplies the documentation-view filter.
    /// </summary>
    public Task<IQueryable<Triggers>> GetBaseQueryAsync(Expression<Func<Triggers, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((IQueryable<Triggers> query, IPermissionsFull globalPermissions) =>
        {
            return query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions);
        }, filterExpression, cancellationToken);
    }

    /// <summary>
    /// No permission lookup happens here, so the result is not limited by the current user's
    /// rights.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<Triggers, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    public IQueryable<Triggers> GetBaseQueryWithoutPermissions(Expression<Func<Triggers, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression);
    }

    /// <summary>
    /// A null filter yields the whole trigger set. Any filter is applied before a permission
    /// filter, so both conditions end up in one composed query.
    /// </summary>
    private IQueryable<Triggers> GetQuery(Expression<Func<Triggers, bool>> filterExpression = null)
    {
        var query = customRepositoryContext.Triggers.AsQueryable();

        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }

        return query;
    }

    /// <summary>
    /// This is the shared pipeline. It builds the filtered query, awaits the permission lookup, and
    /// then lets the supplied delegate append permission conditions. The delegate must return the
    /// narrowed query, because that return value is what callers receive.
    /// </summary>
    private async Task<IQueryable<Triggers>> GetBaseQueryAsync(Func<IQueryable<Triggers>, IPermissionsFull, IQueryable<Triggers>> permissionFilterProvider,
        Expression<Func<Triggers, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        var baseQuery = GetQuery(filterExpression);

        // Permissions are fetched again on each call, since this class keeps no cached copy.
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider(baseQuery, globalPermissions);
    }
}
