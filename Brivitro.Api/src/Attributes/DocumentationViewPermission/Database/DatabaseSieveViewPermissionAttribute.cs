/*
 * Guards a Sieve-filtered database request by reading the database id out of the SieveModel's
 * filters and checking DocumentationView on it through the database permission service.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Sieve.Models;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Sieve;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.Database;

public class DatabaseSieveViewPermissionAttribute : BasePermissionAttribute
{
	public DatabaseSieveViewPermissionAttribute(IDatabasePermissionService databasePermissionService)
		: base(databasePermissionService, RoleAction.DocumentationView)
	{
		// The base class finds the id through this argument name. Here the argument is the
		// SieveModel, which is why GetIdParameter is overridden to dig the id out of it.
		idParam = "sieveModel";
	}
	
	protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
	{
		var argument = context.ActionArguments[parameter.Name];

		SieveModel sieveModel = (SieveModel)argument;

		// The permission check targets whatever int the databaseId filter carries, so requests
		// must filter on databaseId.
		return SieveParameterExtractor.GetIntFromFilters(sieveModel, "databaseId");
	}
}
