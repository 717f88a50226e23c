/*
 * Fills the Profiling part of column DTOs from profiling statistics already stored on the column
 * entities. The batch AppendProfilingProperties first checks the license module and the profiling
 * switch, then loads top values for all columns in one query. For each DTO it adds table stats,
 * the distribution and the value profile, and each of these is gated by a role action on that
 * column. When a classificator disables distribution or values, that section is replaced by the
 * classificators' titles. The single-column overload wraps its arguments in one-element
 * collections and hands them to the batch form.
 */
using Brivitro.Repository.Services.Common.DTO.CustomFieldsValues;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Authorization.QueryObjects;
using Brivitro.Repository.Services.Features.Profiling.Tools;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Profiling.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Profiling.Services;

public class ColumnProfilingService : BaseService, IColumnProfilingService
{
    private readonly IProfilingAccessibilityService profilingAccessibilityService;
    private readonly IDisabledClassificatorsService disabledClassificatorsService;
    private readonly IProfilingTopValuesService profilingTopValuesService;
    private readonly ILicenseModulesService licenseModulesService;

    public ColumnProfilingService(RepositoryDbContext repositoryContext,
        IProfilingAccessibilityService profilingAccessibilityService,
        IDisabledClassificatorsService disabledClassificatorsService,
        IProfilingTopValuesService profilingTopValuesService,
        ILicenseModulesService licenseModulesService)
        : base(repositoryContext)
    {
        this.profilingAccessibilityService = profilingAccessibilityService;
        this.disabledClassificatorsService = disabledClassificatorsService;
        this.profilingTopValuesService = profilingTopValuesService;
        this.licenseModulesService = licenseModulesService;
    }

    public Task AppendProfilingProperties(ColumnDTO dto, Columns column, IEnumerable<CustomFields> cfDefinitions,
        IPermissionsFull columnPermissionObjects, CancellationToken ct)
    {
        // A column with no table gets no profiling, and the DTO is left unchanged.
        if (!column.TableId.HasValue) return Task.CompletedTask;

        // Builds the permission entry keyed by this column's id, so the batch path can find it by
        // id.
        var permissionObject = new PermissionsObjectFullModel(column.ColumnId, columnPermissionObjects);

        return AppendProfilingProperties([dto], [column], cfDefinitions, [permissionObject], ct);
    }

    public async Task AppendProfilingProperties(IEnumerable<ColumnDTO> dtos, IEnumerable<Columns> columns,
        IEnumerable<CustomFields> cfDefinitions, IEnumerable<PermissionsObjectFullModel> columnsPermissionObjects, CancellationToken ct)
    {
        // Empty input returns before any license or settings lookup is made.
        if (columns == null || !columns.Any()) return;
        if (!await licenseModulesService.HasDataProfilingModule(ct)) return;
        if (!await profilingAccessibilityService.IsEnabled(ct)) return;

        // Top values for every column are fetched once and filtered per column later, so there is
        // no query per DTO.
        var topValues = await profilingTopValuesService.GetTopValuesFromDb(columns, ct);
        
        foreach (var dto in dtos)
        {
            // Each DTO needs a column with the same id; otherwise First throws
            // InvalidOperationException.
            var column = columns.First(x => x.ColumnId == dto.Id);

            // Profiling is created before the append steps because each of them writes into it.
            // The unique count is set whatever the role permissions are.
            dto.Profiling = new ColumnProfilingDTO
            {
                UniqueValuesCount = column.ValuesUniqueValues
            };

            // Table stats and distribution share the ProfilingViewDistribution action, while top
            // values and boundary values need ProfilingViewData.
            AppendTableStats(dto, column, columnsPermissionObjects);
            await AppendDistribution(dto, column, cfDefinitions, columnsPermissionObjects, ct);
            await AppendProfiling(dto, column, cfDefinitions, columnsPermissionObjects, topValues, ct);
        }
    }

    private async Task AppendDistribution(ColumnDTO dto, Columns column, IEnumerable<CustomFields> cfDefinitions,
        IEnumerable<PermissionsObjectFullModel> columnsPermissionObjects, CancellationToken ct)
    {
        if (!await licenseModulesService.HasDataProfilingModule(ct)) return;
        if (!ProfilingTools.HasAccessToAction(column.ColumnId, RoleActionType.RoleAction.ProfilingViewDistribution,
                columnsPermissionObjects, isProfilingEnabled: true)) return;
        
        // If any classificator disables distribution for this column, only the classificator
        // titles are returned and the distribution is withheld.
        var disabledClassificators = await disabledClassificatorsService.GetDisabledDistributionClassificators(column, cfDefinitions, ct);
        
        if (disabledClassificators.Any())
        {
            dto.Profiling.DisabledDistributionClassificators = disabledClassificators;
            return;
        }

        var distributionBuilder = new DistributionBuilder();
        dto.Profiling.Distribution = distributionBuilder.Build(new DistributionValues
        {
            RowCount = column.RowCount,
            ValuesNullRowCount = column.ValuesNullRowCount,
            ValuesEmptyRowCount = column.ValuesEmptyRowCount,
            ValuesDistinctRowCount = column.ValuesDistinctRowCount,
            ValuesUniqueRowCount = column.ValuesUniqueValues,
            ValuesNonDistinctRowCount = column.ValuesNondistinctRowCount,
        });
    }

    private async Task AppendProfiling(ColumnDTO dto, Columns column, IEnumerable<CustomFields> cfDefinitions,
        IEnumerable<PermissionsObjectFullModel> columnsPermissionObjects,
        IEnumerable<TopValuesResult> topValues, CancellationToken ct)
    {
        if (!await licenseModulesService.HasDataProfilingModule(ct)) return;
        if (!ProfilingTools.HasAccessToAction(column.ColumnId, RoleActionType.RoleAction.ProfilingViewData, columnsPermissionObjects, isProfilingEnabled: true)) return;

        // A single matching classificator hides both the top values and the boundary values, and
        // the DTO then carries only the classificator titles.
        var disabledClassificators = await disabledClassificatorsService.GetDisabledProfilingValuesClassificators(column, cfDefinitions, ct);

        if (disabledClassificators.Any())
        {
            dto.Profiling.DisabledValuesClassificators = disabledClassificators;
            return;
        }

        AppendTopValues(dto, column, topValues);
        AppendBoundaryValues(dto, column);
    }

    private void AppendTopValues(ColumnDTO dto, Columns column, IEnumerable<TopValuesResult> topValues)
    {
        // The shared top-values list holds rows for all columns, and the service keeps only this
        // column's rows.
        dto.Profiling.TopValues = profilingTopValuesService.GetTopValuesDTO(column, topValues);
    }
    
    private static void AppendBoundaryValues(ColumnDTO dto, Columns column)
    {
        var boundaryValuesBuilder = new BoundaryValuesBuilder();
        dto.Profiling.BoundaryValues = boundaryValuesBuilder.Build(new BoundaryValues
        {
            ProfilingDataType = column.ProfilingDataType,
            LongestString = column.ValueMaxString,
            ShortestString = column.ValueMinString,
            NewestDate = column.ValueMaxDate,
            OldestDate = column.ValueMinDate,
            NumericMax = column.ValueMax,
            NumericMin = column.ValueMin,
        });
    }

    private static void AppendTableStats(ColumnDTO dto, Columns column, IEnumerable<PermissionsObjectFullModel> columnsPermissionObjects)
    {
        // Without ProfilingViewDistribution, TableStatsContainer stays unset while the rest of the
        // profile may still be filled.
        if (!ProfilingTools.HasAccessToAction(column.ColumnId, RoleActionType.RoleAction.ProfilingViewDistribution, columnsPermissionObjects, isProfilingEnabled: true)) return;
        
        var tableStatsJoinMethod = new TableStatsJoinMethod();
        // Stats come from the column's Table navigation rather than from a new query.
        dto.Profiling.TableStatsContainer = tableStatsJoinMethod.JoinTableStats(column.Table);
    }
}
