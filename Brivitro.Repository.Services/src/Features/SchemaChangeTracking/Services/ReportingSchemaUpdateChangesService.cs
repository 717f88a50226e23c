/*
 * Collects every reporting-side change of a single schema update, without narrowing to one object.
 * It loads table, report, parameter and column changes for the update. It builds report DTOs from
 * reports, parameters and columns, and dataset DTOs from tables and columns through the table
 * creator. It returns the report entries followed by the table entries.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ReportingSchemaUpdateChangesService : IReportingChangesService, IDatabaseObjectChangesService
{
    private readonly IReportChangesCreator reportChangesService;
    private readonly ITableChangesCreator datasetChangesCreator;
    private readonly ITableChangesQueryService tableChangesQueryService;
    private readonly IColumnChangesQueryService columnChangesQueryService;
    private readonly IParameterChangesQueryService parameterChangesQueryService;
    private readonly IReportChangesQueryService reportChangesQueryService;

    public ReportingSchemaUpdateChangesService(
        IReportChangesCreator reportChangesService,
        ITableChangesCreator datasetChangesCreator,
        ITableChangesQueryService tableChangesQueryService,
        IColumnChangesQueryService columnChangesQueryService,
        IParameterChangesQueryService parameterChangesQueryService,
        IReportChangesQueryService reportChangesQueryService)
    {
        this.tableChangesQueryService = tableChangesQueryService;
        this.columnChangesQueryService = columnChangesQueryService;
        this.parameterChangesQueryService = parameterChangesQueryService;
        this.reportChangesQueryService = reportChangesQueryService;
        this.reportChangesService = reportChangesService;
        this.datasetChangesCreator = datasetChangesCreator;
    }

    /// <summary>
    /// Takes only an update id, unlike the per-object services, so the four queries return all rows
    /// of that update and are awaited one after another.
    /// </summary>
    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId)
    {
        var tableChanges = await tableChangesQueryService.GetTableChanges(updateId);
        var reportChanges = await reportChangesQueryService.GetReportChanges(updateId);
        var parameterChanges = await parameterChangesQueryService.GetParameterChanges(updateId);
        var columnChanges = await columnChangesQueryService.GetColumnChanges(updateId);

        var reportChangesDTOs = reportChangesService.GetChanges(reportChanges, parameterChanges, columnChanges);
        // The same unfiltered column list goes to both creators. Triggers are passed as an empty
        // list, so no trigger changes appear here.
        var tableChangesDTOs = datasetChangesCreator.GetChanges(tableChanges, [], columnChanges);
        // Concat keeps report entries ahead of table entries and is itself deferred.
        return reportChangesDTOs.Concat(tableChangesDTOs);
    }
}
