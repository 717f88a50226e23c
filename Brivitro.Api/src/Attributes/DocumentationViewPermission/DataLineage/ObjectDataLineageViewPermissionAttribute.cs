/*
 * Checks documentation view on an object before a data lineage action for it runs, using the
 * objectType string and objectId action arguments. The type string is resolved to a shared object
 * type. HasPermission then sends the id to the procedure, report or table permission service,
 * depending on which stored-in list contains that type. Types that are unknown or in none of the
 * lists get a ForbidResult, and next is called only when the check passes.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Linq;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.DataLineage;

public class ObjectDataLineageViewPermissionAttribute : IAsyncActionFilter
{
	/// <summary>
	/// The only role action asked of the three services below.
	/// </summary>
	private readonly RoleAction role = RoleAction.DocumentationView;
	private readonly IProcedureEntityPermissionService procedureFunctionPermissionService;
	private readonly IReportPermissionService reportPermissionService;
	private readonly ITableEntityPermissionService tableViewStructurePermissionService;

	public ObjectDataLineageViewPermissionAttribute(
	 IProcedureEntityPermissionService procedureFunctionPermissionService,
	 IReportPermissionService reportPermissionService,
	 ITableEntityPermissionService tableViewStructurePermissionService)
	{
		this.procedureFunctionPermissionService = procedureFunctionPermissionService;
		this.reportPermissionService = reportPermissionService;
		this.tableViewStructurePermissionService = tableViewStructurePermissionService;
	}

	public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
	{
		string objectTypeString = (string)context.ActionArguments["objectType"];
		int objectId = (int)context.ActionArguments["objectId"];

		var objectType = SharedObjectTypeEnum.StringToType(objectTypeString);
		if (await HasPermission(objectType, objectId) == false)
		{
			context.Result = new ForbidResult();
		}
		else
		{
			await next();
		}
	}

	private Task<bool> HasPermission(SharedObjectTypeEnum.ObjectType? objectType, int objectId)
	{
		// A null objectType matches none of the type patterns and falls to default, so an
		// unrecognized type string is refused.
		switch (objectType)
		{
			// The guards are tested top to bottom, so a type found in several lists is checked
			// only by the first service whose list contains it.
			case SharedObjectTypeEnum.ObjectType o when SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Contains(o):
				return procedureFunctionPermissionService.IsUserPermittedToSpecificActionsAsync(objectId, role);

			case SharedObjectTypeEnum.ObjectType o when SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains(o):
				return reportPermissionService.IsUserPermittedToSpecificActionsAsync(objectId, role);

			case SharedObjectTypeEnum.ObjectType o when SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(o):
				return tableViewStructurePermissionService.IsUserPermittedToSpecificActionsAsync(objectId, role);
			default:
				return Task.FromResult(false);
		}
	}
}
