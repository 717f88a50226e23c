/*
 * Gathers the changes one stored procedure went through in one schema update: its own
 * procedure-level rows and the rows for its parameters. The procedure change creator then merges
 * both lists into ObjectChangeDTOs. The two queries are awaited one after the other.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ProcedureSchemaUpdateChangesService : IProcedureSchemaUpdateChangesService, IObjectChangesService
{
    private readonly IProcedureChangesQueryService procedureChangesQueryService;
    private readonly IParameterChangesQueryService parameterChangesQueryService;
    private readonly IProcedureChangesCreator procedureChangesService;

    public ProcedureSchemaUpdateChangesService(
        IProcedureChangesCreator procedureChangesService,
        IProcedureChangesQueryService procedureChangesQueryService,
        IParameterChangesQueryService parameterChangesQueryService)
    {
        this.procedureChangesService = procedureChangesService;
        this.procedureChangesQueryService = procedureChangesQueryService;
        this.parameterChangesQueryService = parameterChangesQueryService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedProcedureId)
    {
        var procedureChanges = await procedureChangesQueryService.GetProcedureChanges(updateId, processedProcedureId);
        // The parameter query covers the whole update, so the predicate keeps only parameters
        // whose ProcedureId equals the procedure being shown. Without it, other procedures'
        // parameters would appear in the result.
        var parameterChanges = await parameterChangesQueryService.GetParameterChanges(updateId, x => x.ProcedureId == processedProcedureId);

        return procedureChangesService.GetChanges(procedureChanges, parameterChanges);
    }
}
