/*
 * Builds lookup queries limited by the current user's permissions, either to the lookups they may
 * see or to those whose documentation they may edit. Both public methods first fetch the user's
 * global permissions, then take a no-tracking query over lookups, optionally narrowed by the
 * caller's filter, and apply the matching permission extension. The query comes back unexecuted,
 * so callers can compose it further before it runs.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Services.Queries;

public class LookupQueryService : ILookupQueryService
{
    private readonly RepositoryDbContext repositoryContext;
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;


    public LookupQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
    {
        this.repositoryContext = repositoryContext;
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<IQueryable<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups>> GetBaseLookupsQuery(Expression<Func<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups, bool>> filterExpression, CancellationToken ct = default)
    {
        // The cancellation token only covers this permission lookup; the returned query runs
        // later, when the caller enumerates it.
        var permission = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        return GetLookupsQuery(filterExpression)
            .FilterByVisibility(repositoryContext, currentUserService, permission);
    }

    public async Task<IQueryable<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups>> GetBaseEditableLookupsQuery(Expression<Func<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups, bool>> filterExpression, CancellationToken ct = default)
    {
        // Same flow as the visibility query, but the edit filter is applied instead.
        var permission = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        return GetLookupsQuery(filterExpression)
            .FilterByDocumentationEdit(repositoryContext, currentUserService, permission);
    }

    private IQueryable<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups> GetLookupsQuery(Expression<Func<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups, bool>> filterExpression)
    {
        // AsNoTracking means entities read through this query are not tracked, so changes made to
        // them are not saved by this context.
        var lookups = repositoryContext.Lookups
            .AsNoTracking();

        // A null filter returns every lookup, still subject to the permission filter applied
        // afterwards.
        if (filterExpression != null)
        {
            lookups = lookups.Where(filterExpression);
        }

        return lookups;
    }
}
