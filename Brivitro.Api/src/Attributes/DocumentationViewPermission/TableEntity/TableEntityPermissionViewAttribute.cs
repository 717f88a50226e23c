/*
 * Holds two DocumentationView checks on table entities through the table entity permission
 * service. The first leaves reading the id to BasePermissionAttribute. The Sieve variant names
 * sieveModel as its argument and overrides GetIdParameter so that the checked id comes from the
 * tableId filter of that SieveModel.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Sieve.Models;
using Brivitro.Persistence.Sieve;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.TableEntity;
public class TableEntityPermissionViewAttribute : BasePermissionAttribute
{
    public TableEntityPermissionViewAttribute(ITableEntityPermissionService tableViewStructurePermissionService)
		: base(tableViewStructurePermissionService, RoleAction.DocumentationView) { }
}

public class TableEntitySieveViewPermissionViewAttribute : BasePermissionAttribute
{
	public TableEntitySieveViewPermissionViewAttribute(ITableEntityPermissionService tableViewStructurePermissionService)
		: base(tableViewStructurePermissionService, RoleAction.DocumentationView)
	{
		idParam = "sieveModel";
	}

	protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
	{
		object argument = context.ActionArguments[parameter.Name];

		SieveModel sieveModel = (SieveModel)argument;

		// The check targets whatever int the tableId filter carries, so filtered requests must
		// include a tableId filter.
		return SieveParameterExtractor.GetIntFromFilters(sieveModel, "tableId");
	}
}
