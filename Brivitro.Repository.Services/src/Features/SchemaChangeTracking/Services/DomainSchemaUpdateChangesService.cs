/*
 * Specializes the container changes service for domains. The constructor takes the domain-specific
 * query and nested-container services and passes them, with the three shared change creators, to
 * ContainerSchemaUpdateChangesService, whose GetChanges does all the work.
 */
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class DomainSchemaUpdateChangesService : ContainerSchemaUpdateChangesService, IDomainSchemaUpdateChangesService
{
    public DomainSchemaUpdateChangesService(
        ITableChangesCreator tableChangesService,
        IProcedureChangesCreator procedureChangesService,
        IReportChangesCreator reportChangesCreator,
        IDomainTableChangesQueryService tableChangesQueryService,
        IDomainTriggerChangesQueryService triggerChangesQueryService,
        IDomainColumnChangesQueryService columnChangesQueryService,
        IDomainProcedureChangesQueryService procedureChangesQueryService,
        IDomainParameterChangesQueryService parameterChangesQueryService,
        IDomainReportChangesQueryService reportChangesQueryService,
        IDomainNestedContainersService nestedContainersService)
        : base(tableChangesService,
            procedureChangesService,
            reportChangesCreator,
            tableChangesQueryService,
            triggerChangesQueryService,
            columnChangesQueryService,
            procedureChangesQueryService,
            parameterChangesQueryService,
            reportChangesQueryService,
            nestedContainersService)
    {
    }
}
