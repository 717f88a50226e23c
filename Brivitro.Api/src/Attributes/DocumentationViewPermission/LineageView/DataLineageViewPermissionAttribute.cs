/*
 * Checks documentation view for the object whose lineage an action serves, reading objectClass and
 * id from the action arguments. HasPermission chooses a permission service by type. Databases and
 * linked sources go to the database service. Types listed in the procedures, reports or tables
 * sets go to the matching entity service, and each check asks for DocumentationView. Types
 * matching no case get a ForbidResult and the action is not run.
 */
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.LineageView;

public class DataLineageViewPermissionAttribute : IAsyncActionFilter
{
	private readonly IDatabasePermissionService databasePermissionService;
	private readonly IProcedureEntityPermissionService procedureFunctionPermissionService;
	private readonly IReportPermissionService reportPermissionService;
	private readonly ITableEntityPermissionService tableViewStructurePermissionService;

	public DataLineageViewPermissionAttribute(
		IDatabasePermissionService databasePermissionService,
		IProcedureEntityPermissionService procedureFunctionPermissionService,
		IReportPermissionService reportPermissionService,
		ITableEntityPermissionService tableViewStructurePermissionService)
	{
		this.databasePermissionService = databasePermissionService;
		this.procedureFunctionPermissionService = procedureFunctionPermissionService;
		this.reportPermissionService = reportPermissionService;
		this.tableViewStructurePermissionService = tableViewStructurePermissionService;
	}

	public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
	{
		// as string yields null instead of throwing when the argument is not a string. The id, by
		// contrast, must hold an int.
		var objectClass = context.ActionArguments["objectClass"] as string;
		int id = (int)context.ActionArguments["id"];

		var objectType = SharedObjectTypeEnum.StringToType(objectClass);
		// Value requires StringToType to have recognized objectClass. This filter has no separate
		// branch for an unknown type string.
		if (await HasPermission(objectType.Value, id) == false)
		{
			context.Result = new ForbidResult();
		}
		else
		{
			await next();
		}
	}

	private Task<bool> HasPermission(SharedObjectTypeEnum.ObjectType objectType, int id)
	{
		switch (objectType)
		{
			// A linked source id is checked with the database service, the same way as a database
			// id.
			case SharedObjectTypeEnum.ObjectType.Database:
			case SharedObjectTypeEnum.ObjectType.LinkedSource:
				return databasePermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);

			// Cases are tried in order, so a type found in more than one stored-in list is checked
			// only by the first matching service.
			case SharedObjectTypeEnum.ObjectType o when SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Contains(o):
				return procedureFunctionPermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);

			case SharedObjectTypeEnum.ObjectType o when SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains(o):
				return reportPermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);

			case SharedObjectTypeEnum.ObjectType o when SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(o):
				return tableViewStructurePermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);
			default:
				return Task.FromResult(false);
		}
	}
}
