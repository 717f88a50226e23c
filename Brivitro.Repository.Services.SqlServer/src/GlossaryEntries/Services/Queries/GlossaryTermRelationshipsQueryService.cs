/*
 * Builds the base query over glossary term relationships that the current user may see. The user's
 * global permissions are loaded first, then an optional caller filter is applied, and a visibility
 * filter using those permissions is added last. The result is an unexecuted IQueryable, so callers
 * can add further clauses before it runs.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces.Queries;
using Brivitro.Persistence;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Queries;

public class GlossaryTermRelationshipsQueryService : IGlossaryTermRelationshipsQueryService
{
    private readonly RepositoryDbContext repositoryContext;
    private readonly IUnitOfWork unitOfWork;
    private readonly ICurrentUserService currentUserService;

    public GlossaryTermRelationshipsQueryService(
        RepositoryDbContext repositoryContext,
        IUnitOfWork unitOfWork,
        ICurrentUserService currentUserService)
    {
        this.repositoryContext = repositoryContext;
        this.unitOfWork = unitOfWork;
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// A null filterExpression adds no extra condition, leaving only the visibility filter;
    /// AsNoTracking means edits to returned rows are not picked up by change tracking.
    /// </summary>
    public async Task<IQueryable<GlossaryTermRelationships>> GetBaseTermRelationshipsQuery(
        Expression<Func<GlossaryTermRelationships, bool>>? filterExpression,
        CancellationToken cancellationToken = default)
    {
        IPermissionsFull permissions = await unitOfWork.GlobalPermissionsRepository
            .GetByCurrentUserAsync(cancellationToken);

        IQueryable<GlossaryTermRelationships> query = repositoryContext.GlossaryTermRelationships
            .AsNoTracking();

        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }

        return query.FilterByVisibility(repositoryContext, currentUserService, permissions);
    }
}
