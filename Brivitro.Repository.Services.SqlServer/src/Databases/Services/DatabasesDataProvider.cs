/*
 * Serves the database grid by building Entity Framework queries over the repository context and
 * running them against the store. Each public method first loads the current user's global
 * permissions, then starts from the databases whose class matches the database class value
 * resolved in the constructor, narrowed by a permission filter. Rows and count share one base
 * query chosen by the requested role action, so the count matches the rows before paging.
 * Statistics use the documentation-view filter and count the child objects the user may view.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Databases.Services;

public class DatabasesDataProvider : IDatabasesDataProvider
{
    private CustomRepositoryContext repositoryDbContext;
    private ICurrentUserService currentUserService;
    private readonly ISieveProcessor sieveProcessor;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Resolved once per instance in the constructor and captured by FilterByClass, so every query
    /// compares against the same class value.
    /// </summary>
    private readonly ValueNameDTO databaseClassValueName;

    public DatabasesDataProvider(
        CustomRepositoryContext repositoryDbContext,
        ICurrentUserService currentUserService,
        ISieveProcessor sieveProcessor,
        IUnitOfWork unitOfWork)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.currentUserService = currentUserService;
        this.sieveProcessor = sieveProcessor;
        this.unitOfWork = unitOfWork;
        databaseClassValueName = ClassService.GetClass(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database));
    }

    public async Task<IList<DatabaseGridRowDTO>> GetAllDatabaseGridRows(CustomSieveModel customSieveModel,
        CancellationToken cancellationToken = default)
    {
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        
        var query = GetAllDatabaseBaseQuery(globalPermissions, customSieveModel);
        
        // Apply runs Sieve's filtering, sorting and paging together, so only the requested page is
        // loaded.
        query = sieveProcessor.Apply(customSieveModel, query);
        
        return await query
            .Select(database => new DatabaseGridRowDTO(
                database.DatabaseId,
                string.IsNullOrEmpty(database.Title) ? database.Name : database.Title,
                new PlainDescriptionDTO { Plain = database.DescriptionPlain },
                DbmsService.GetDbms(database.Type),
                databaseClassValueName,
                repositoryDbContext.SchemaUpdates
                    .Where(s => s.DatabaseId == database.DatabaseId)
                    .Max(s => s.Datetime)
            )
        ).ToListAsync(cancellationToken);
    }

    public async Task<int> GetAllDatabaseGridRowCount(CustomSieveModel customSieveModel,
        CancellationToken cancellationToken = default)
    {
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        var query = GetAllDatabaseBaseQuery(globalPermissions, customSieveModel);
        // Only filtering is applied here, without sorting or paging, so the result is the total
        // number of matching rows that the paged row list draws from.
        query = sieveProcessor.ApplyFiltering(customSieveModel, query);

        return await query.CountAsync(cancellationToken);
    }

    public async Task<IList<DatabaseGridStatisticsDTO>> GetAllDatabaseGridStatistics(CancellationToken cancellationToken = default)
    {
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        
        // Statistics always use the documentation-view filter, whatever role action the grid was
        // opened with.
        var query = repositoryDbContext.Databases
            .Where(FilterByClass())
            .FilterDatabaseBySelfOrAnyChildrenDocumentationView(repositoryDbContext, currentUserService, globalPermissions);
        
        var result =  await query
            .Select(database => new DatabaseGridStatisticsDTO()
            {
                Id = database.DatabaseId,
                DataSetCount = repositoryDbContext.Tables
                    .FilterByDocumentationView(repositoryDbContext, currentUserService, globalPermissions)
                    .Count(t => t.DatabaseId == database.DatabaseId),
                ProgramCount =  repositoryDbContext.Procedures
                    .FilterByDocumentationView(repositoryDbContext, currentUserService, globalPermissions)
                    .Count(p => p.DatabaseId == database.DatabaseId) + 
                    repositoryDbContext.Triggers
                        .FilterByDocumentationView(repositoryDbContext, currentUserService, globalPermissions)
                        .Count(t => t.Table.DatabaseId == database.DatabaseId)
            }).ToListAsync(cancellationToken);

        return result;
    }

    private IQueryable<EntityFrameworkModel.Models.Databases> GetAllDatabaseBaseQuery(
        EntityFrameworkModel.Interfaces.IPermissionsFull globalPermissions, CustomSieveModel customSieveModel)
    {
        IQueryable<EntityFrameworkModel.Models.Databases> query;
        
        // DocumentationView and ManageExternalQueries get their own filters; every other role
        // action, including unlisted ones, falls to the documentation-edit filter.
        switch (customSieveModel.RoleAction)
        {
            case RoleActionType.RoleAction.DocumentationView:
                query = repositoryDbContext.Databases
                    .Where(FilterByClass())
                    .FilterDatabaseBySelfOrAnyChildrenDocumentationView(repositoryDbContext, currentUserService, globalPermissions);
                break;
            case RoleActionType.RoleAction.ManageExternalQueries:
                query = repositoryDbContext.Databases
                    .Where(FilterByClass())
                    .FilterByManageExternalQueries(repositoryDbContext, currentUserService, globalPermissions);
                break;
            default:
                query = repositoryDbContext.Databases
                    .Where(FilterByClass())
                    .FilterDatabaseBySelfOrAnyChildrenDocumentationEdit(repositoryDbContext, currentUserService, globalPermissions);
                break;
        }

        return query;
    }

    private Expression<Func<EntityFrameworkModel.Models.Databases, bool>> FilterByClass()
    {
        // Returned as an expression tree so Entity Framework translates the comparison to SQL
        // instead of evaluating it in memory.
        return database => database.Class == databaseClassValueName.Value;
    }
}
