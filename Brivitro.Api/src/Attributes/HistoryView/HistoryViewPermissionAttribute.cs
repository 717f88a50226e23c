/*
 * Requires the HistoryView role action on the requested object. It takes the same ten asset
 * permission services as DocumentationViewPermissionAttribute, for databases, procedures, reports,
 * tables, columns, triggers, glossary entries, lookups, areas and domains. It passes them
 * positionally to BaseObjectPermissionAttribute, so the argument order must follow that
 * constructor's parameters; only the role action differs.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.HistoryView;

public class HistoryViewPermissionAttribute : BaseObjectPermissionAttribute
{
    public HistoryViewPermissionAttribute(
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
            RoleAction.HistoryView)
    { }
}
