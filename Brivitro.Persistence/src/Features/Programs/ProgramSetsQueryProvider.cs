using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Programs;

using Procedures = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;

internal class ProgramSetsQueryProvider: IProgramSetsQueryProvider
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IMapper mapper;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public ProgramSetsQueryProvider(IMapper mapper, IBaseCurrentUserService currentUserService, CustomRepositoryContext customRepositoryContext, IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.mapper = mapper;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Retrieves base query projected to <typeparamref name="TResult"/> with permissions used to view documentation.
    /// </summary>
    /// <param name="filterExpression">Expression used for filtering.</param>
    /// <returns>A filtered and projected query.</returns>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Procedures, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => (await this.GetBaseQueryAsync(filterExpression, cancellationToken))
            .ProjectTo<TResult>(mapper.ConfigurationProvider);

    /// <summary>
    /// Retrieves base query projected to <typeparamref name="TResult"/> with permissions used to edit documentation.
    /// </summary>
    /// <param name="filterExpression">Expression used for filtering.</param>
    /// <returns>A filtered and projected query.</returns>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<Procedures, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => (await this.GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken))
            .ProjectTo<TResult>(mapper.ConfigurationProvider);

    /// <summary>
    /// Retrieves base query with permissions used to view documentation.
    /// </summary>
    /// <param name="filterExpression">Expression used for filtering.</param>
    /// <returns>A filtered query.</returns>
    public Task<IQueryable<Procedures>> GetBaseQueryAsync(Expression<Func<Procedures, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
        => GetBaseQueryAsync((query, globalPermissions) => query.FilterByDocumentationView(customRepositoryContext,
            currentUserService, globalPermissions), filterExpression, cancellationToken);

    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<Procedures, bool>> filterExpression = null)
        => this.GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);

    public IQueryable<Procedures> GetBaseQueryWithoutPermissions(
        Expression<Func<Procedures, bool>> filterExpression = null)
        => this.GetQuery(filterExpression);

    private IQueryable<Procedures> GetQuery(Expression<Func<Procedures, bool>> filterExpression = null)
    {
        var query = customRepositoryContext.Procedures
            .AsQueryable();

        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }

        return query;
    }

    /// <summary>
    /// Retrieves base query with permissions used to edit documentation.
    /// </summary>
    /// <param name="filterExpression">Expression used for filtering.</param>
    /// <returns>A filtered query.</returns>
    public async Task<IQueryable<Procedures>> GetBaseQueryByDocumentationEditAsync(
        Expression<Func<Procedures, bool>> filterExpression = null, CancellationToken cancellationToken = default)
        => await this.GetBaseQueryAsync((query, globalPermissions) =>
                query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression, cancellationToken
        );

    /// <summary>
    /// Gets base query with given permission predicate.
    /// </summary>
    /// <param name="permissionFilterProvider">Provider of permission filtering expression.</param>
    /// <param name="filterExpression">Expression used for filtering.</param>
    /// <returns>A filtered query.</returns>
    private async Task<IQueryable<Procedures>> GetBaseQueryAsync(
        Func<IQueryable<Procedures>, IPermissionsFull, IQueryable<Procedures>> permissionFilterProvider,
        Expression<Func<Procedures, bool>> filterExpression = null, CancellationToken cancellationToken = default)
    {
        IQueryable<Procedures> baseQuery = this.GetQuery(filterExpression);
        IPermissionsFull globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider.Invoke(baseQuery, globalPermissions);
    }
}
