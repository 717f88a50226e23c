/*
 * Holds two DocumentationView checks on reports through the report permission service. One leaves
 * reading the id to BasePermissionAttribute. The other takes the report id from the reportId
 * filter of a SieveModel argument, because filtered list requests carry it there.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Sieve.Models;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Sieve;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.ReportEntity;
public class ReportsEntityPermissionViewAttribute : BasePermissionAttribute
{
    public ReportsEntityPermissionViewAttribute(IReportPermissionService reportPermissionService)
            : base(reportPermissionService, RoleAction.DocumentationView) { }
}

public class ReportsEntitySieveViewPermissionAttribute : BasePermissionAttribute
{
	public ReportsEntitySieveViewPermissionAttribute(IReportPermissionService reportPermissionService)
		: base(reportPermissionService, RoleAction.DocumentationView)
	{
		idParam = "sieveModel";
	}

	protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
	{
		var argument = context.ActionArguments[parameter.Name];

		SieveModel sieveModel = (SieveModel)argument;

		// The cast throws if the argument is not a SieveModel. Otherwise the reportId filter's int
		// becomes the id that is checked.
		return SieveParameterExtractor.GetIntFromFilters(sieveModel, "reportId");
	}
}
