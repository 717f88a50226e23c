/*
 * Gathers everything that changed for one report in one schema update: report-level rows, its
 * parameters and its columns. The report change creator then builds ObjectChangeDTOs from the
 * three lists. The queries run in sequence.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ReportSchemaUpdateChangesService : IReportSchemaUpdateChangesService, IObjectChangesService
{
    private readonly IReportChangesCreator reportChangesService;
    private readonly IColumnChangesQueryService columnChangesQueryService;
    private readonly IParameterChangesQueryService parameterChangesQueryService;
    private readonly IReportChangesQueryService reportChangesQueryService;

    public ReportSchemaUpdateChangesService(
        IReportChangesCreator reportChangesService,
        IColumnChangesQueryService columnChangesQueryService,
        IParameterChangesQueryService parameterChangesQueryService,
        IReportChangesQueryService reportChangesQueryService)
    {
        this.reportChangesService = reportChangesService;
        this.columnChangesQueryService = columnChangesQueryService;
        this.parameterChangesQueryService = parameterChangesQueryService;
        this.reportChangesQueryService = reportChangesQueryService;
    }

    public async Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedReportId)
    {
        var reportChanges = await reportChangesQueryService.GetReportChanges(updateId, processedReportId);
        // Both predicates match on ReportId, so only this report's parameters and columns reach
        // the creator, even though each query spans the whole update.
        var parametersChanges = await parameterChangesQueryService.GetParameterChanges(updateId, x => x.ReportId == processedReportId);
        var columnChanges = await columnChangesQueryService.GetColumnChanges(updateId, x => x.ReportId == processedReportId);

        // Argument order matters: report rows, then parameters, then columns, as the creator's
        // GetChanges takes them.
        return reportChangesService.GetChanges(reportChanges, parametersChanges, columnChanges);
    }
}
