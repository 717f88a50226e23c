/*
 * Builds base read queries over areas for the current user in two forms: one limited to areas the
 * user may see, and one limited to areas whose documentation the user may edit. Both load the
 * user's global permissions first and start from the same untracked Areas query with an optional
 * caller filter. The only difference between them is the permission extension applied last. Each
 * returns an IQueryable that callers can extend before it runs.
 */
using System.Linq.Expressions;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services.Queries;

public class AreaQueryProviderService : IAreaQueryProviderService
{
    private readonly RepositoryDbContext repositoryContext;
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public AreaQueryProviderService(RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
    {
        this.repositoryContext = repositoryContext;
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<IQueryable<EntityFrameworkModel.Models.Areas>> GetBaseAreasQuery(
        Expression<Func<EntityFrameworkModel.Models.Areas, bool>>? filterExpression,
        CancellationToken ct = default)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository
            .GetByCurrentUserAsync(ct);

        return GetAreasQuery(filterExpression)
            .FilterByVisibility(repositoryContext, currentUserService, permissions);
    }

    /// <summary>
    /// Same as GetBaseAreasQuery, except rows are narrowed by FilterByDocumentationEdit instead of
    /// FilterByVisibility, for callers that need areas the user can edit.
    /// </summary>
    public async Task<IQueryable<EntityFrameworkModel.Models.Areas>> GetBaseEditableAreasQuery(
        Expression<Func<EntityFrameworkModel.Models.Areas, bool>>? filterExpression,
        CancellationToken ct = default)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository
            .GetByCurrentUserAsync(ct);

        return GetAreasQuery(filterExpression)
            .FilterByDocumentationEdit(repositoryContext, currentUserService, permissions);
    }

    /// <summary>
    /// Shared by both public methods so that they start from the same source; the caller's filter
    /// is applied before the permission filter, and a null filter keeps all areas.
    /// </summary>
    private IQueryable<EntityFrameworkModel.Models.Areas> GetAreasQuery(
        Expression<Func<EntityFrameworkModel.Models.Areas, bool>>? filterExpression)
    {
        var query = repositoryContext.Areas
            .AsNoTracking();

        if (filterExpression is not null)
        {
            query = query.Where(filterExpression);
        }

        return query;
    }
}
