/*
 * Collects every schema change recorded for one update inside a container, optionally widened to
 * its nested containers, and returns them as one flat sequence of ObjectChangeDTO. GetChanges
 * first resolves the nested container ids. It then runs six queries one after another, each read
 * without change tracking and loaded into a list. It hands those lists to three change creators:
 * tables with their triggers and columns, procedures with their parameters, and reports with their
 * parameters and columns. Derived classes only supply the concrete query, nested-container and
 * creator services through this constructor.
 */
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ContainerSchemaUpdateChangesService : IContainerSchemaUpdateChangesService
{
    private readonly ITableChangesCreator tableChangesService;
    private readonly IProcedureChangesCreator procedureChangesService;
    private readonly IReportChangesCreator reportChangesCreator;
    /// <summary>
    /// GetChanges finishes each of these six queries with the Entity Framework Core extensions
    /// AsNoTracking and ToListAsync, so every one must return a query those extensions accept.
    /// </summary>
    private readonly IContainerTableChangesQueryService tableChangesQueryService;
    private readonly IContainerTriggerChangesQueryService triggerChangesQueryService;
    private readonly IContainerColumnChangesQueryService columnChangesQueryService;
    private readonly IContainerProcedureChangesQueryService procedureChangesQueryService;
    private readonly IContainerParameterChangesQueryService parameterChangesQueryService;
    private readonly IContainerReportChangesQueryService reportChangesQueryService;
    private readonly IContainerNestedContainersService nestedContainersService;

    public ContainerSchemaUpdateChangesService(
        ITableChangesCreator tableChangesService,
        IProcedureChangesCreator procedureChangesService,
        IReportChangesCreator reportChangesCreator,
        IContainerTableChangesQueryService tableChangesQueryService,
        IContainerTriggerChangesQueryService areaTriggerChangesQueryService,
        IContainerColumnChangesQueryService areaColumnChangesQueryService,
        IContainerProcedureChangesQueryService areaProcedureChangesQueryService,
        IContainerParameterChangesQueryService areaParameterChangesQueryService,
        IContainerReportChangesQueryService areaReportChangesQueryService,
        IContainerNestedContainersService areaNestedContainersService)
    {
        this.tableChangesService = tableChangesService;
        this.procedureChangesService = procedureChangesService;
        this.reportChangesCreator = reportChangesCreator;
        this.tableChangesQueryService = tableChangesQueryService;
        this.triggerChangesQueryService = areaTriggerChangesQueryService;
        this.columnChangesQueryService = areaColumnChangesQueryService;
        this.procedureChangesQueryService = areaProcedureChangesQueryService;
        this.parameterChangesQueryService = areaParameterChangesQueryService;
        this.reportChangesQueryService = areaReportChangesQueryService;
        this.nestedContainersService = areaNestedContainersService;
    }

    /// <summary>
    /// All six lists are fully loaded before any creator runs, so the creators work on in-memory
    /// data and not on open queries.
    /// </summary>
    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int containerId, bool includeNestedContainers)
    {
        // When includeNestedContainers is false, the nested-containers service is not called and
        // an empty id array is passed to every query instead.
        int[] nestedAreaIds = includeNestedContainers
            ? await nestedContainersService.GetNestedContainerIds(containerId)
            : Array.Empty<int>();

        // The table, procedure and report queries take (containerId, nestedAreaIds, updateId),
        // while the trigger, column and parameter queries take (updateId, containerId,
        // nestedAreaIds). Both ids are int, so swapping them still compiles; keep each call's own
        // order.
        var tableChanges = await tableChangesQueryService
            .GetTableChangesByUpdateId(containerId, nestedAreaIds, updateId)
            .AsNoTracking()
            .ToListAsync();

        var triggerChanges = await triggerChangesQueryService
            .GetTriggerChanges(updateId, containerId, nestedAreaIds)
            .AsNoTracking()
            .ToListAsync();

        var columnChanges = await columnChangesQueryService
            .GetColumnChanges(updateId, containerId, nestedAreaIds)
            .AsNoTracking()
            .ToListAsync();

        var procedureChanges = await procedureChangesQueryService
            .GetProcedureChangesByUpdateId(containerId, nestedAreaIds, updateId)
            .AsNoTracking()
            .ToListAsync();

        var parameterChanges = await parameterChangesQueryService
            .GetParameterChanges(updateId, containerId, nestedAreaIds)
            .AsNoTracking()
            .ToListAsync();

        var reportChanges = await reportChangesQueryService.GetReportChangesByUpdateId(containerId, nestedAreaIds, updateId)
            .AsNoTracking()
            .ToListAsync();

        // Only columns with a TableId reach the table creator. A column with both a TableId and a
        // ReportId goes to the table creator here and to the report creator below, and a column
        // with neither is dropped.
        var tableChangesDTOs = tableChangesService.GetChanges(
            tableChanges,
            triggerChanges,
            columnChanges.Where(x => x.TableId.HasValue));

        // Parameters are split the same way: those with a ProcedureId go to the procedure creator
        // and those with a ReportId go to the report creator.
        var procedureChangesDTOs = procedureChangesService.GetChanges(
            procedureChanges,
            parameterChanges.Where(x => x.ProcedureId.HasValue));

        var reportChangesDTOs = reportChangesCreator.GetChanges(
            reportChanges,
            parameterChanges.Where(x => x.ReportId.HasValue),
            columnChanges.Where(x => x.ReportId.HasValue));

        // The result lists table changes first, then procedure changes, then report changes.
        // Concat is lazy, so the creator results are only walked when the caller enumerates the
        // returned sequence.
        return tableChangesDTOs
            .Concat(procedureChangesDTOs)
            .Concat(reportChangesDTOs);
    }
}
