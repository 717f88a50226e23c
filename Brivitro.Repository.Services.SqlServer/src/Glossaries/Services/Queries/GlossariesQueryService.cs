/*
 * Builds read-only EF Core queries over the glossary rows of the Databases table. Every public
 * method starts from GetDatabasesQuery, which keeps only rows whose Type equals the glossary type
 * string, disables tracking, and adds an optional caller filter. The visibility and edit variants
 * first await the current user's global permissions from the unit of work. They then pass those
 * permissions, the context and the current user service to permission filter extensions. Queries
 * are returned as IQueryable, so they run only when the caller enumerates them.
 */
using System.Linq.Expressions;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services.Queries;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class GlossariesQueryService : IGlossariesQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IUnitOfWork unitOfWork;
    private readonly ICurrentUserService currentUserService;

    /// <summary>
    /// Computed once per instance. GetDatabasesQuery compares Type against this value.
    /// </summary>
    private readonly string glossaryType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);

    public GlossariesQueryService(RepositoryDbContext repositoryContext, IUnitOfWork unitOfWork, ICurrentUserService currentUserService)
    {
        repositoryDbContext = repositoryContext;
        this.unitOfWork = unitOfWork;
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// Gets Glossary information by glossary identifier
    /// </summary>
    /// <param name="glossaryId">Identifier of the glossary</param>
    /// <returns>Glossary search result</returns>
    public IQueryable<Databases> GetGlossary(int glossaryId)
    {
        // No permission filter is applied here, unlike the query methods below.
        return GetDatabasesQuery(glossary => glossary.DatabaseId == glossaryId);
    }

    public async Task<IQueryable<Databases>> GetVisibleGlossariesQuery(
        Expression<Func<Databases, bool>>? filterExpression, CancellationToken ct = default)
    {
        // Permissions are fetched eagerly, honoring ct, before the query is composed. The returned
        // query itself still runs later.
        var permissions = await this.unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        return GetDatabasesQuery(filterExpression).FilterGlossariesByVisibility(
            repositoryDbContext, currentUserService, permissions);
    }
        
    /// <summary>
    /// Gets glossaries user has edit permission to
    /// </summary>
    /// <param name="filterExpression">Filter expression</param>
    /// <returns>Query with found glossaries</returns>
    public async Task<IQueryable<Databases>> GetGlossariesWithEditPermissionsQuery(
        Expression<Func<Databases, bool>>? filterExpression, CancellationToken ct = default)
    {
        var permissions = await this.unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        // Edit access is filtered with FilterByDocumentationEdit rather than the glossary
        // visibility filter.
        return GetDatabasesQuery(filterExpression).FilterByDocumentationEdit(
            repositoryDbContext, currentUserService, permissions);
    }

    public Task<int> GetGlossaryIdByTermId(int termId)
    {
        // Returns 0 when no term has this id, since FirstOrDefaultAsync over an int projection
        // yields the int default.
        return this.repositoryDbContext.GlossaryTerms
            .Where(x => x.TermId == termId)
            .Select(x => x.Database.DatabaseId)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Gets databases user has view permission to
    /// </summary>
    /// <param name="filterExpression">Filter expression</param>
    /// <param name="ct">Cancellation</param>
    /// <returns>Query with found databases</returns>
    public async Task<IQueryable<Databases>> GetViewableGlossariesQuery(
        Expression<Func<Databases, bool>>? filterExpression, CancellationToken ct = default)
    {
        var permissions = await this.unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        // Uses the same permission source and visibility filter as GetVisibleGlossariesQuery, so
        // both build the same query from the same inputs.
        return GetDatabasesQuery(filterExpression).FilterGlossariesByVisibility(
            repositoryDbContext, currentUserService, permissions);
    }

    private IQueryable<Databases> GetDatabasesQuery(Expression<Func<Databases, bool>>? filterExpression)
    {
        // AsNoTracking means the returned entities are not tracked by the context. Changes made to
        // them are therefore not saved by SaveChanges.
        IQueryable<Databases> query = repositoryDbContext.Databases
            .AsNoTracking().Where(database => database.Type.Equals(glossaryType));
            
        // A null filter leaves only the type restriction, giving every glossary row before any
        // permission filtering.
        if (filterExpression != null)
        {
            query = query.Where(filterExpression);
        }
            
        return query;
    }
}
