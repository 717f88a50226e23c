/*
 * Requires the DocumentationView role action on the requested object. The constructor takes one
 * permission service per asset kind, covering databases, procedures, reports, tables, columns,
 * triggers, glossary entries, lookups, areas and domains, and hands them to
 * BaseObjectPermissionAttribute positionally, so their order must match that base constructor's
 * parameters. HistoryViewPermissionAttribute differs only in the role action it passes.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;


public class DocumentationViewPermissionAttribute : BaseObjectPermissionAttribute
{
    public DocumentationViewPermissionAttribute(
        IDatabasePermissionService databasePermissionService,
        IProcedureEntityPermissionService procedureFunctionPermissionService,
        IReportPermissionService reportPermissionService,
        ITableEntityPermissionService tableViewStructurePermissionService,
        IColumnPermissionService columnPermissionService,
        ITriggersPermissionService triggersPermissionService,
        IGlossaryEntriesPermissionService glossaryEntriesPermissionService,
        ILookupsPermissionService lookupsPermissionService,
        IAreaPermissionService areaPermissionService,
        IDomainPermissionService domainPermissionService)
        : base(
            databasePermissionService,
            procedureFunctionPermissionService,
            reportPermissionService,
            tableViewStructurePermissionService,
            columnPermissionService,
            triggersPermissionService,
            glossaryEntriesPermissionService,
            lookupsPermissionService,
            areaPermissionService,
            domainPermissionService,
            RoleAction.DocumentationView)
    { }
}
