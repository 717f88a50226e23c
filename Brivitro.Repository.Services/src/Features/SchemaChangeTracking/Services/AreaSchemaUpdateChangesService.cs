/*
 * Supplies the area-specific table, trigger, column, procedure, parameter and report change query
 * services, along with the change creators and the area nested-containers service, to
 * ContainerSchemaUpdateChangesService. It adds no members of its own, so all change listing for
 * areas runs through the base class.
 */
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class
    AreaSchemaUpdateChangesService : ContainerSchemaUpdateChangesService, IAreaSchemaUpdateChangesService
{
    /// <summary>
    /// The ten dependencies go to the base constructor by position, so this argument order must
    /// stay aligned with the base parameter list; the base class decides how each one is used.
    /// </summary>
    public AreaSchemaUpdateChangesService(ITableChangesCreator tableChangesService,
        IProcedureChangesCreator procedureChangesService, IReportChangesCreator reportChangesCreator,
        IAreaTableChangesQueryService tableChangesQueryService, IAreaTriggerChangesQueryService triggerChangesQueryService,
        IAreaColumnChangesQueryService columnChangesQueryService,
        IAreaProcedureChangesQueryService procedureChangesQueryService,
        IAreaParameterChangesQueryService parameterChangesQueryService,
        IAreaReportChangesQueryService reportChangesQueryService,
        IAreaNestedContainersService nestedContainersService) : base(tableChangesService, procedureChangesService,
        reportChangesCreator, tableChangesQueryService, triggerChangesQueryService, columnChangesQueryService,
        procedureChangesQueryService, parameterChangesQueryService, reportChangesQueryService, nestedContainersService)
    {
    }
}
