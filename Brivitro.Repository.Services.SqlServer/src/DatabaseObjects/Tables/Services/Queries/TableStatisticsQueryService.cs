/*
 * Returns the row-count statistics history for one table, but only to callers who pass a license
 * check and a profiling permission check. GetTableRowCountsAllAsync calls HasAccess first and
 * returns an empty collection when access is denied, so no error is raised. Otherwise it reads the
 * table's TablesStats rows and projects each one into a response. Each response holds the
 * timestamp, the raw count, the filtered count and the logarithmic scale values of both counts.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.AccountLicense.Interfaces;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services.Queries;

public class TableStatisticsQueryService : ITableStatisticsQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly ITableEntityPermissionService permissionService;
    private readonly IProfilingAccessibilityService profilingAccessibilityService;
    private readonly ILicenseModulesService licenseModulesService;

    public TableStatisticsQueryService(RepositoryDbContext repositoryDbContext,
        ITableEntityPermissionService permissionService,
        IProfilingAccessibilityService profilingAccessibilityService,
        ILicenseModulesService licenseModulesService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.permissionService = permissionService;
        this.profilingAccessibilityService = profilingAccessibilityService;
        this.licenseModulesService = licenseModulesService;
    }

    public async Task<CollectionDTO<TableRowCountAllResponse>> GetTableRowCountsAllAsync(int tableId,
        CancellationToken cancellationToken = default)
    {
        // A denied caller gets the same empty result as a table that has no statistics rows.
        if (!await HasAccess(tableId, cancellationToken))
        {
            return new CollectionDTO<TableRowCountAllResponse>();
        }

        // Keeps only rows for this table that have at least one of the two counts, and that either
        // came from profiling or carry a timestamp. A null filtered count falls back to RowCount.
        // For example, RowCount 1000 with a null StatsRowCountFiltered reports 1000 as the
        // filtered value, and its log-scaled value comes from that same 1000.
        var response = await repositoryDbContext.TablesStats
            .Where(tablesStats => tablesStats.TableId == tableId &&
                                  (tablesStats.RowCount != null ||
                                   tablesStats.StatsRowCountFiltered != null) &&
                                  (tablesStats.StatsSource == nameof(ObjectStatsSourceEnum.ObjectStatsSource.Profiling) ||
                                   tablesStats.StatsDatetime != null))
            .Select(tablesStats => new TableRowCountAllResponse(tablesStats.StatsDatetime,
                    tablesStats.RowCount,
                    tablesStats.StatsRowCountFiltered ?? tablesStats.RowCount, 
                    tablesStats.RowCount.LogarithmicScale()!.Value,
                    (double)((tablesStats.StatsRowCountFiltered ?? tablesStats.RowCount)!)
                    .LogarithmicScale()!.Value))
            .ToListAsync(cancellationToken);
        return new CollectionDTO<TableRowCountAllResponse>(response);
    }

    /// <summary>
    /// Returns false as soon as the data profiling module is missing, so in that case neither the
    /// permissions nor the profiling configuration are queried. Otherwise the table's valid actions
    /// and the configuration flag are both passed to ProfilingTools, which decides whether
    /// ProfilingViewDistribution is allowed.
    /// </summary>
    private async Task<bool> HasAccess(int tableId, CancellationToken cancellationToken = default)
    {
        var hasProfiling = 
            await licenseModulesService.HasDataProfilingModule(cancellationToken);
        if (!hasProfiling)
        {
            return false;
        }
        
        var permissions = 
            await permissionService.GetObjectPermissionsAsync(tableId);
        var validActions = permissions.GetValidActions();
        var isConfigurationEnabled = 
            await profilingAccessibilityService.IsEnabled(cancellationToken);

        return ProfilingTools.HasAccessToAction(RoleAction.ProfilingViewDistribution, validActions, isConfigurationEnabled);
    }
}
