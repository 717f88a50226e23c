/*
 * Builds the list of schema changes for one update across a whole database, with no container
 * filter. GetChanges awaits five queries by update id, one after another. The table creator then
 * combines tables with their triggers and columns, and the procedure creator combines procedures
 * with their parameters. Table changes come first in the result, followed by procedure changes.
 * Reports have no part in this path.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class DatabaseSchemaUpdateChangesService : IDatabaseChangesService
{
    private readonly ITableChangesQueryService tableChangesQueryService;
    private readonly ITriggerChangesQueryService triggerChangesQueryService;
    private readonly IColumnChangesQueryService columnChangesQueryService;
    private readonly IProcedureChangesQueryService procedureChangesQueryService;
    private readonly IParameterChangesQueryService parameterChangesQueryService;
    private readonly ITableChangesCreator tableChangesService;
    private readonly IProcedureChangesCreator procedureChangesService;

    public DatabaseSchemaUpdateChangesService(
        ITableChangesCreator tableChangesService,
        IProcedureChangesCreator procedureChangesService,
        ITableChangesQueryService tableChangesQueryService,
        ITriggerChangesQueryService triggerChangesQueryService,
        IColumnChangesQueryService columnChangesQueryService,
        IProcedureChangesQueryService procedureChangesQueryService,
        IParameterChangesQueryService parameterChangesQueryService)
    {
        this.tableChangesService = tableChangesService;
        this.procedureChangesService = procedureChangesService;
        this.tableChangesQueryService = tableChangesQueryService;
        this.triggerChangesQueryService = triggerChangesQueryService;
        this.columnChangesQueryService = columnChangesQueryService;
        this.procedureChangesQueryService = procedureChangesQueryService;
        this.parameterChangesQueryService = parameterChangesQueryService;
    }

    /// <summary>
    /// Unlike the container variant, columns and parameters are not filtered by TableId or
    /// ProcedureId here. The full lists go to the creators exactly as the queries return them.
    /// </summary>
    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId)
    {
        // Each query is awaited before the next one starts, so they never run at the same time.
        var tableChanges = await tableChangesQueryService.GetTableChanges(updateId);
        var triggerChanges = await triggerChangesQueryService.GetTriggerChanges(updateId);
        var columnChanges = await columnChangesQueryService.GetColumnChanges(updateId);
        var procedureChanges = await procedureChangesQueryService.GetProcedureChanges(updateId);
        var parameterChanges = await parameterChangesQueryService.GetParameterChanges(updateId);

        var tableChangesDTOs = tableChangesService.GetChanges(tableChanges, triggerChanges, columnChanges);
        var procedureChangesDTOs = procedureChangesService.GetChanges(procedureChanges, parameterChanges);

        // Concat defers enumeration, so the creator results are read only when the caller walks
        // the sequence.
        return tableChangesDTOs.Concat(procedureChangesDTOs);
    }
}
