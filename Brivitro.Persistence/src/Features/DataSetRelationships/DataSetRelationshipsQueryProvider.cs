/*
 * Builds the starting query over table relationship rows for the current user. An optional caller
 * filter is applied first. The rows are then narrowed by the documentation-view permission rule,
 * using the user's global permissions, which are fetched on every call. The query is returned
 * unexecuted, so callers can add more operators before running it.
 */
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Persistence.Features.DataSetRelationships;

internal class DataSetRelationshipsQueryProvider : IDataSetRelationshipsQueryProvider
{
    private readonly CustomRepositoryContext context;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public DataSetRelationshipsQueryProvider(CustomRepositoryContext customRepositoryContext,
        IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.context = customRepositoryContext;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    public async Task<IQueryable<TablesRelations>> GetBaseQueryAsync(Expression<Func<TablesRelations, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        IQueryable<TablesRelations> baseQuery = context.TablesRelations;
        // Permissions are awaited before the filter is composed because the view filter takes them
        // as an argument.
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        if (filterExpression is not null)
        {
            baseQuery = baseQuery.Where(filterExpression);
        }

        return baseQuery.FilterByDocumentationView(context, currentUserService, globalPermissions);
    }
}
