/*
 * Checks DocumentationView on a procedure entity for Sieve-filtered requests. The procedure id is
 * read from the procedureId filter of the SieveModel argument and passed to the procedure entity
 * permission service.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Sieve.Models;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Sieve;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.Procedures;
public class ProcedureEntitySieveViewPermissionAttribute : BasePermissionAttribute
{
	public ProcedureEntitySieveViewPermissionAttribute(IProcedureEntityPermissionService procedureFunctionPermissionService)
		: base(procedureFunctionPermissionService, RoleAction.DocumentationView)
	{
		idParam = "sieveModel";
	}

	protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
	{
		object argument = context.ActionArguments[parameter.Name];

		SieveModel sieveModel = (SieveModel)argument;

		// The check targets whatever int the procedureId filter carries, so requests must filter
		// on procedureId.
		return SieveParameterExtractor.GetIntFromFilters(sieveModel, "procedureId");
	}
}
