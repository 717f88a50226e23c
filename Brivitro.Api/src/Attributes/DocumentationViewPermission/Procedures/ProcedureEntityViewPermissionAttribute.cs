/*
 * Checks DocumentationView on a procedure entity through its permission service. How the id
 * argument is named and read is left to BasePermissionAttribute, since this class neither sets
 * idParam nor overrides GetIdParameter.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.Procedures;
public class ProcedureEntityViewPermissionAttribute : BasePermissionAttribute
{
	public ProcedureEntityViewPermissionAttribute(IProcedureEntityPermissionService procedureFunctionPermissionService)
		: base(procedureFunctionPermissionService, RoleAction.DocumentationView)
	{ }
}
