/*
 * Supplies glossary term queries. Three plain lookups by id, parent id or title read straight from
 * the context. GetBaseTermsQuery loads the current user's global permissions and returns an
 * untracked query limited by a visibility filter. Every method returns an unexecuted IQueryable
 * for the caller to compose and run.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Persistence;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Queries;

public class GlossaryTermsQueryService : BaseService, IGlossaryTermsQueryService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public GlossaryTermsQueryService(
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        IUnitOfWork unitOfWork)
        : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// No AsNoTracking and no visibility filter here, so these lookups see every term; TermId is an
    /// int, so a null entryId matches no row.
    /// </summary>
    public IQueryable<GlossaryTerms> GetTermById(int? entryId)
    {
        return RepositoryContext.GlossaryTerms.Where(x => x.TermId == entryId);
    }

    /// <summary>
    /// Under EF Core's default null semantics, a null parentId matches the terms whose ParentId is
    /// null.
    /// </summary>
    public IQueryable<GlossaryTerms> GetTermsByParentId(int? parentId)
    {
        return RepositoryContext.GlossaryTerms.Where(x => x.ParentId == parentId);
    }

    public IQueryable<GlossaryTerms> GetTermByTitle(string title)
    {
        return RepositoryContext.GlossaryTerms.Where(x => x.Title.Equals(title));
    }

    /// <summary>
    /// Permissions are awaited before the query is built because FilterByVisibility needs them; a
    /// null filterExpression leaves only that visibility filter.
    /// </summary>
    public async Task<IQueryable<GlossaryTerms>> GetBaseTermsQuery(
        Expression<Func<GlossaryTerms, bool>>? filterExpression,
        CancellationToken ct = default)
    {
        IPermissionsFull permissions = await unitOfWork.GlobalPermissionsRepository
            .GetByCurrentUserAsync(ct);

        IQueryable<GlossaryTerms> query = RepositoryContext.GlossaryTerms.AsNoTracking();

        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }

        return query.FilterByVisibility(RepositoryContext, currentUserService, permissions);
    }
}
