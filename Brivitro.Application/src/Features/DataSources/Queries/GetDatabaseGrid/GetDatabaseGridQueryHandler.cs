/*
 * Produces the database grid for the current user. It loads the user's global permissions once and
 * uses them both for the row query and for the per-database counts. Rows are databases of the
 * database class that pass the documentation-view filter, then narrowed by Sieve. Simple columns
 * map entity properties, and each complex column pairs a Preparation lambda, which fills a
 * captured dictionary in bulk, with an Assign lambda that reads it per row. A post action then
 * hides properties the user lacks permission for before the grid data service returns the
 * response.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Grid;
using Brivitro.Application.Common.Grid.Helpers;
using Brivitro.Application.Common.Grid.Interfaces;
using Brivitro.Application.Common.Grid.Interfaces.Helpers;
using Brivitro.Application.Common.Grid.Texts.DataSourcesGrid;
using Brivitro.Application.Common.Grid.Validation;
using Brivitro.Application.Common.Helpers.Extensions;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataSources.Extensions;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.CheckIn.Services;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataSources.Queries.GetDatabaseGrid;

internal sealed class GetDatabaseGridQueryHandler : IQueryRequestHandler<GetDatabaseGridQuery, GetDatabaseGridQueryResponse>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly CustomRepositoryContext _repositoryContext;
    private readonly IBaseCurrentUserService _currentUserService;
    private readonly IGridDataService _gridDataService;
    private readonly ISieveProcessor _sieveProcessor;
    private readonly IBadgeLinksQueryService _badgeLinksQueryService;
    private readonly IDatabasePermissionService _databasePermissionService;
    /// <summary>
    /// Class string for database objects, computed once in the constructor; it filters
    /// Databases.Class in the source query and tags each database for the badge lookup.
    /// </summary>
    private readonly string databaseType;

    public GetDatabaseGridQueryHandler(IUnitOfWork unitOfWork, 
        CustomRepositoryContext repositoryContext,
        IBaseCurrentUserService currentUserService, 
        IGridDataService gridDataService, 
        ISieveProcessor sieveProcessor,
        IBadgeLinksQueryService badgeLinksQueryService,
        IDatabasePermissionService databasePermissionService)
    {
        _unitOfWork = unitOfWork;
        _repositoryContext = repositoryContext;
        _currentUserService = currentUserService;
        _gridDataService = gridDataService;
        _sieveProcessor = sieveProcessor;
        _badgeLinksQueryService = badgeLinksQueryService;
        _databasePermissionService = databasePermissionService;
        databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
    }

    public async Task<Result<GetDatabaseGridQueryResponse>> Handle(GetDatabaseGridQuery request, CancellationToken cancellationToken)
    {
        // Fetched once per request so the row query and the dataset and program counts are all
        // filtered against the same permission set.
        var globalPermissions = await _unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        var sourceQuery = GetSourceQuery(request, globalPermissions);

        var gridDefinition = new GridColumnDefinitionBuilder<Databases, DatabaseGridQueryDTO>()
            .AddSourceQuery(sourceQuery)
            .AddCustomFields()
            .AddPrimaryColumn(DataSourcesColumnNamesConstants.Id, DatabaseGridQueryMappingConstants.DatabaseId)
            .AddSimpleColumn(DataSourcesColumnNamesConstants.DisplayName,
                $"""
                string.IsNullOrEmpty(Title) ? {nameof(Databases.Name)} : {nameof(Databases.Title)}
                """)
            .AddSimpleColumn(nameof(Databases.DescriptionPlain),
                nameof(Databases.DescriptionPlain))
            .AddSimpleColumn(DataSourcesColumnNamesConstants.Type,
                nameof(Databases.Type))
            .AddComplexColumn(DataSourcesColumnNamesConstants.LastImported,
                GetLastImportedColumnData())
            .AddComplexColumn(DataSourcesColumnNamesConstants.Datasets,
                GetDatasetsColumnData(globalPermissions))
            .AddComplexColumn(DataSourcesColumnNamesConstants.Programs,
                GetProgramsColumnData(globalPermissions))
            .AddComplexColumn(DataSourcesColumnNamesConstants.Badges,
                GetBadgesColumnData())
            .AddPostAction(async (result, ct) =>
            {
                // Permissions are read only for the ids of the rows in the result, and
                // HideUnpermittedProperties blanks what those permissions do not allow.
                var permission = await _databasePermissionService.GetObjectsFullPermissionsAsync(result.Select(database => database.Id));

                result.HideUnpermittedProperties(permission);
            })
            .Build();

        // request.Columns tells the grid data service which of the defined columns to produce.
        var response = await _gridDataService.GetGridData<Databases, DatabaseGridQueryDTO>(request.Columns, gridDefinition, cancellationToken);

        return new GetDatabaseGridQueryResponse(response);
    }

    private IQueryable<Databases> GetSourceQuery(GetDatabaseGridQuery request, IPermissionsFull globalPermissions)
    {
        // The documentation-view filter runs before Sieve, and includeHistory is false, so history
        // entries are left out of the rows.
        var sourceQuery = _repositoryContext.Databases.Where(database => database.Class == databaseType)
            .FilterDatabaseBySelfOrAnyChildrenDocumentationView(_repositoryContext, _currentUserService, globalPermissions, includeHistory: false);

        // Sieve filtering, sorting and paging from the request apply on top of the permission
        // filter, so they can only narrow the set the user may see.
        sourceQuery = _sieveProcessor.Apply(request.SieveModel, sourceQuery);

        return sourceQuery;
    }

    private GridComplexColumnData<DatabaseGridQueryDTO> GetLastImportedColumnData()
    {
        // Starts empty and is swapped for the query result in Preparation; Assign falls back to
        // default(DateTime), i.e. DateTime.MinValue, for a database with no schema updates or
        // before Preparation has run.
        var lastImportData = new Dictionary<int, DateTime>();
        return new GridComplexColumnData<DatabaseGridQueryDTO>()
        {
            Preparation = async (_, ct) =>
            {
                // Most recent schema update per database, keyed by DatabaseId. A null Datetime
                // counts as DateTime.MinValue, so an update without a timestamp can never raise
                // the maximum above a real one.
                var result = await _repositoryContext.SchemaUpdates
                    .GroupBy(update => update.DatabaseId)
                    .ToDictionaryAsync(group => group.Key,
                        group => group.Max(x => x.Datetime.GetValueOrDefault()), ct);

                // Replacing the captured variable, not the dictionary passed in, is what makes the
                // new data visible to the Assign lambda, which closes over the same variable.
                lastImportData = result;
            },
            Assign = currentObject => lastImportData.TryGetValue(currentObject.Id, out var lastImport) ? lastImport : default(DateTime)
        };
    }

    private GridComplexColumnData<DatabaseGridQueryDTO> GetDatasetsColumnData(IPermissionsFull globalPermissions)
    {
        // Count per database of tables, procedures and triggers the user may view; Assign returns
        // 0 for any database not in the result.
        var datasetsCount = new Dictionary<int, int>();
        return new GridComplexColumnData<DatabaseGridQueryDTO>()
        {
            Preparation = async (_, ct) =>
            {
                // Counts are computed for every database passing the documentation-view filter,
                // not only the rows in the grid, since the rows handed to Preparation are ignored.
                // Triggers have no direct database id and are matched through their table, so 3
                // tables, 2 procedures and 1 trigger give 6.
                var result = await _repositoryContext.Databases.FilterDatabaseBySelfOrAnyChildrenDocumentationView(_repositoryContext, _currentUserService, globalPermissions, includeHistory: false)
                    .Select(database => new
                    {
                        DatabaseId = database.DatabaseId,
                        Count = _repositoryContext.Tables
                                    .FilterByDocumentationView(_repositoryContext, _currentUserService, globalPermissions)
                                    .Count(t => t.DatabaseId == database.DatabaseId) +
                                _repositoryContext.Procedures
                                    .FilterByDocumentationView(_repositoryContext, _currentUserService, globalPermissions)
                                    .Count(t => t.DatabaseId == database.DatabaseId) +
                                _repositoryContext.Triggers
                                    .FilterByDocumentationView(_repositoryContext, _currentUserService, globalPermissions)
                                    .Count(t => t.Table.DatabaseId == database.DatabaseId)
                    })
                    .ToDictionaryAsync(group => group.DatabaseId, group => group.Count, ct);

                // Assign looks entries up by the row's Id, which the primary column binds to the
                // database id mapping, matching the DatabaseId key used here.
                datasetsCount = result;
            },
            Assign = currentObject => datasetsCount.TryGetValue(currentObject.Id, out var count) ? count : 0
        };
    }

    private GridComplexColumnData<DatabaseGridQueryDTO> GetProgramsColumnData(IPermissionsFull globalPermissions)
    {
        // Same shape as the datasets count but without tables, so 2 visible procedures plus 1
        // visible trigger give 3 programs.
        var programsCount = new Dictionary<int, int>();
        return new GridComplexColumnData<DatabaseGridQueryDTO>()
        {
            Preparation = async (_, ct) =>
            {
                // Each of the two subqueries applies its own documentation-view filter, so objects
                // the user cannot see are not counted.
                var result = await _repositoryContext.Databases.FilterDatabaseBySelfOrAnyChildrenDocumentationView(_repositoryContext, _currentUserService, globalPermissions, includeHistory: false)
                    .Select(database => new 
                    {
                        DatabaseId = database.DatabaseId,
                        Count = _repositoryContext.Procedures
                                    .FilterByDocumentationView(_repositoryContext, _currentUserService, globalPermissions)
                                    .Count(t => t.DatabaseId == database.DatabaseId) + 
                                _repositoryContext.Triggers
                                    .FilterByDocumentationView(_repositoryContext, _currentUserService, globalPermissions)
                                    .Count(t => t.Table.DatabaseId == database.DatabaseId)
                    })
                    .ToDictionaryAsync(group => group.DatabaseId, group => group.Count, ct);

                programsCount = result;
            },
            Assign = currentObject => programsCount.TryGetValue(currentObject.Id, out var count) ? count : 0
        };       
    }

    private GridComplexColumnData<DatabaseGridQueryDTO> GetBadgesColumnData()
    {
        // Filled only for the rows handed to Preparation; Assign returns an empty list for a
        // database with no badges.
        var badges = new BadgesDictionary<BadgeForObjectDto>();
        return new GridComplexColumnData<DatabaseGridQueryDTO>()
        {
            Preparation = async (databases, ct) =>
            {
                // Every database is paired with the database class string so the badge service can
                // tell these ids apart from ids of other object types.
                badges = await _badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                    databases.Select(database => new ObjectIdWithType(database.Id, databaseType)), ct);
            },
            Assign = currentObject => badges.GetValueOrEmptyList(currentObject.Id, databaseType)
        };
    }

}
