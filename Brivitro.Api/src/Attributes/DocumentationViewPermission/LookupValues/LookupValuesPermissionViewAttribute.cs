/*
 * Checks DocumentationView on a lookup through the lookups permission service, taking the lookup
 * id from the lookupId action argument.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.LookupValues;

public class LookupValuesPermissionViewAttribute : BasePermissionAttribute
{
	public LookupValuesPermissionViewAttribute(ILookupsPermissionService lookupsPermissionService)
		: base(lookupsPermissionService, RoleAction.DocumentationView)
	{
		idParam = "lookupId";
	}
}
