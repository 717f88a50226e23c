/*
 * Builds the base read query over area links as the current user may see them. The user's global
 * permissions are loaded first, then the untracked AreaLinks set is narrowed by an optional caller
 * filter, and the area-visibility filter is composed on top. The result is returned as an
 * IQueryable for the caller to extend and execute.
 */
using System.Linq.Expressions;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services.Queries;

public class AreaLinkQueryProviderService : IAreaLinkQueryProviderService
{
    private readonly RepositoryDbContext repositoryContext;
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public AreaLinkQueryProviderService(RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
    {
        this.repositoryContext = repositoryContext;
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<IQueryable<AreaLinks>> GetBaseAreaLinksQuery(
        Expression<Func<AreaLinks, bool>>? filterExpression,
        CancellationToken ct = default)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository
            .GetByCurrentUserAsync(ct);

        return GetAreaLinksQuery(filterExpression)
            .FilterByAreaVisibility(repositoryContext, currentUserService, permissions);
    }

    private IQueryable<AreaLinks> GetAreaLinksQuery(Expression<Func<AreaLinks, bool>>? filterExpression)
    {
        // AsNoTracking keeps returned links out of the change tracker, so edits to them are not
        // saved by a later SaveChanges.
        var query = repositoryContext.AreaLinks
            .AsNoTracking();

        // With a null filter every link stays in the query, and only the visibility filter limits
        // what the caller gets.
        if (filterExpression is not null)
        {
            query = query.Where(filterExpression);
        }

        return query;
    }
}
