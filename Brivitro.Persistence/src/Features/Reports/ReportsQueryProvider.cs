/*
 * Builds deferred Entity Framework queries over the Reports set, so each result is still an
 * IQueryable that callers can compose further before it runs. Every variant starts from GetQuery,
 * which optionally applies the caller's filter. The permission-aware variants then await the
 * current user's global permissions and pass the query through either the documentation-view
 * filter or the documentation-edit filter. The generic variants finish with an AutoMapper
 * ProjectTo over the filtered entities. The WithoutPermissions variants skip the permission lookup
 * entirely and run synchronously.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Reports;

internal class ReportsQueryProvider : IReportsQueryProvider
{
    /// <summary>
    /// Shared by every query built here: the Reports set is read from this context, and the same
    /// instance is handed to the permission filter extensions.
    /// </summary>
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IMapper mapper;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public ReportsQueryProvider(CustomRepositoryContext customRepositoryContext, IMapper mapper, IBaseCurrentUserService currentUserService, IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.mapper = mapper;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Projection runs after permission filtering, so the view filter works on Reports entity
    /// properties rather than on the TResult shape.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return (await GetBaseQueryAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return (await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Passing a lambda as the first argument selects the private overload, which takes a
    /// permission filter delegate, rather than recursing into this method.
    /// </summary>
    public Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports>> GetBaseQueryAsync(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports> query, IPermissionsFull globalPermissions) => query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);
    }

    /// <summary>
    /// Returns the projected query with only the caller's filter applied; no permission data is
    /// fetched, so nothing here hides reports from the current user.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    public IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports> GetBaseQueryWithoutPermissions(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null)
    {
        return GetQuery(filterExpression);
    }

    /// <summary>
    /// A null filter returns the whole Reports set. Where only composes the expression onto the
    /// query, so nothing runs against the database here.
    /// </summary>
    private IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports> GetQuery(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null)
    {
        var query = customRepositoryContext.Reports.AsQueryable();

        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }

        return query;
    }

    /// <summary>
    /// The caller's filter is applied before the permission filter, and both are combined into one
    /// query. The delegate decides whether view or edit rules apply.
    /// </summary>
    private async Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports>> GetBaseQueryAsync(Func<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports>, IPermissionsFull, IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports>> permissionFilterProvider, Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        var query = GetQuery(filterExpression);

        // The only awaited step on the permission-aware paths, and it happens before the query is
        // returned. Cancellation stops the permission lookup, not the later execution of the
        // query.
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider(query, globalPermissions);
    }

    /// <summary>
    /// Same pipeline as GetBaseQueryAsync, but it keeps only the reports the current user may edit
    /// rather than view.
    /// </summary>
    public async Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports>> GetBaseQueryByDocumentationEditAsync(Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Reports, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        return await GetBaseQueryAsync((IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Reports> query, IPermissionsFull globalPermissions) => query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);
    }
}
