/*
 * Loads a single recorded change of one object kind by its change id and turns it into detail
 * rows. Each of the six Get...ChangeDetails methods follows the same path. Its generic query
 * service builds a query for the id, and the first matching row is read without change tracking. A
 * kind-specific details creator then builds the ChangeDetailsRowDTO sequence from that row. The
 * methods share no state beyond the readonly query services, so they can be called in any order.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ObjectChangeDetailsService : IObjectChangeDetailsService
{
    /// <summary>
    /// There is one query service per change entity type. The generic argument decides which entity
    /// type a change id is looked up in, so an id means something only together with the method it
    /// is passed to.
    /// </summary>
    private readonly IChangeDetailsQueryService<TablesChanges> tableChangesQueryService;
    private readonly IChangeDetailsQueryService<TriggersChanges> triggerChangesQueryService;
    private readonly IChangeDetailsQueryService<ColumnsChanges> columnChangesQueryService;
    private readonly IChangeDetailsQueryService<ProceduresChanges> procedureChangesQueryService;
    private readonly IChangeDetailsQueryService<ParametersChanges> parameterChangesQueryService;
    private readonly IChangeDetailsQueryService<ReportsChanges> reportChangesQueryService;

    public ObjectChangeDetailsService(
        IChangeDetailsQueryService<TablesChanges> tableChangesQueryService,
        IChangeDetailsQueryService<TriggersChanges> triggerChangesQueryService,
        IChangeDetailsQueryService<ColumnsChanges> columnChangesQueryService,
        IChangeDetailsQueryService<ProceduresChanges> procedureChangesQueryService,
        IChangeDetailsQueryService<ParametersChanges> parameterChangesQueryService,
        IChangeDetailsQueryService<ReportsChanges> reportChangesQueryService)
    {
        this.tableChangesQueryService = tableChangesQueryService;
        this.triggerChangesQueryService = triggerChangesQueryService;
        this.columnChangesQueryService = columnChangesQueryService;
        this.procedureChangesQueryService = procedureChangesQueryService;
        this.parameterChangesQueryService = parameterChangesQueryService;
        this.reportChangesQueryService = reportChangesQueryService;
    }

    public async Task<IEnumerable<ChangeDetailsRowDTO>> GetTableChangeDetails(int changeId)
    {
        // FirstOrDefaultAsync yields null when no row matches the id, and that null is passed
        // straight to the details creator. When several rows match, only the first is used.
        TablesChanges tableChange = await tableChangesQueryService.GetChanges(changeId)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        // A new creator is built on each call around the loaded entity, so no creator instance is
        // shared between calls.
        return new TableChangeDetailsCreator(tableChange)
            .GetDetails();
    }

    /// <summary>
    /// The column, trigger, procedure, parameter and report methods repeat the table pattern. They
    /// differ only in the query service and the details creator they use.
    /// </summary>
    public async Task<IEnumerable<ChangeDetailsRowDTO>> GetColumnChangeDetails(int changeId)
    {
        ColumnsChanges columnChange = await columnChangesQueryService.GetChanges(changeId)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        return new ColumnChangeDetailsCreator(columnChange)
            .GetDetails();
    }

    public async Task<IEnumerable<ChangeDetailsRowDTO>> GetTriggerChangeDetails(int changeId)
    {
        TriggersChanges triggerChange = await triggerChangesQueryService.GetChanges(changeId)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        return new TriggerChangeDetailsCreator(triggerChange)
            .GetDetails();
    }

    public async Task<IEnumerable<ChangeDetailsRowDTO>> GetProcedureChangeDetails(int changeId)
    {
        ProceduresChanges procedureChange = await procedureChangesQueryService.GetChanges(changeId)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        return new ProcedureChangeDetailsCreator(procedureChange)
            .GetDetails();
    }

    public async Task<IEnumerable<ChangeDetailsRowDTO>> GetParameterChangeDetails(int changeId)
    {
        ParametersChanges parameterChange = await parameterChangesQueryService.GetChanges(changeId)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        return new ParameterChangeDetailsCreator(parameterChange)
            .GetDetails();
    }

    public async Task<IEnumerable<ChangeDetailsRowDTO>> GetReportChangeDetails(int changeId)
    {
        ReportsChanges reportChange = await reportChangesQueryService.GetChanges(changeId)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        return new ReportChangeDetailsCreator(reportChange)
            .GetDetails();
    }
}
