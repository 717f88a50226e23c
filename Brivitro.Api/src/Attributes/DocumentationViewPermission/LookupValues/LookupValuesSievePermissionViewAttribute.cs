/*
 * Checks DocumentationView on a lookup for Sieve-filtered requests. Here the lookup id travels as
 * a lookupId filter inside the SieveModel argument rather than as a parameter of its own.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Sieve.Models;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Sieve;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.LookupValues;

public class LookupValuesSievePermissionViewAttribute : BasePermissionAttribute
{
	public LookupValuesSievePermissionViewAttribute(ILookupsPermissionService lookupsPermissionService)
		: base(lookupsPermissionService, RoleAction.DocumentationView)
	{
		idParam = "sieveModel";
	}

	protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
	{
		object argument = context.ActionArguments[parameter.Name];

		SieveModel sieveModel = (SieveModel)argument;

		// The cast throws if the bound argument is not a SieveModel. The id checked is then the
		// int read from its lookupId filter.
		return SieveParameterExtractor.GetIntFromFilters(sieveModel, "lookupId");
	}
}
