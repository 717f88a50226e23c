/*
 * Gates an action on the caller's documentation-view right for one lineage element, named by the
 * elementType and elementId action arguments. The type string is resolved to a shared object type.
 * HasPermission then sends column ids to the column permission service and parameter ids to the
 * parameter service. An unrecognized type or any other type is refused: the filter sets a
 * ForbidResult and never calls next, so the action does not run.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.DataLineage;

public class ElementDataLineageViewPermissionAttribute : IAsyncActionFilter
{
	private readonly IColumnPermissionService columnPermissionService;
	private readonly IParameterPermissionService parameterPermissionService;
	/// <summary>
	/// The single role action that each service call in this filter asks about.
	/// </summary>
	private readonly RoleAction role = RoleAction.DocumentationView;

	public ElementDataLineageViewPermissionAttribute(
		IColumnPermissionService columnPermissionService,
		IParameterPermissionService parameterPermissionService)
	{
		this.columnPermissionService = columnPermissionService;
		this.parameterPermissionService = parameterPermissionService;
	}

	public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
	{
		// The action must declare a string elementType and an int elementId. A missing key or a
		// differently typed value throws here, before any check runs.
		string elementType = (string)context.ActionArguments["elementType"];
		int elementId = (int)context.ActionArguments["elementId"];

		var elementTypeEnum = SharedObjectTypeEnum.StringToType(elementType);

		if (await HasPermission(elementTypeEnum, elementId) == false)
		{
			context.Result = new ForbidResult();
		}
		else
		{
			await next();
		}
	}

	private Task<bool> HasPermission(SharedObjectTypeEnum.ObjectType? elementType, int elementId)
	{
		// StringToType gave no type for the string, so the request is refused instead of reaching
		// a service.
		if (elementType == null)
		{
			return Task.FromResult(false);
		}

		switch (elementType.Value)
		{
			case SharedObjectTypeEnum.ObjectType.Column:
				return columnPermissionService.IsUserPermittedToSpecificActionsAsync(elementId, role);

			case SharedObjectTypeEnum.ObjectType.Parameter:
				return parameterPermissionService.IsUserPermittedToSpecificActionsAsync(elementId, role);

			default:
				return Task.FromResult(false);
		}
	}
}
