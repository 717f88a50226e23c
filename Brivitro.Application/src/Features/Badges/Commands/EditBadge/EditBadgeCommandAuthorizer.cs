/*
 * Allows an EditBadgeCommand only when the license includes the Badges functionality and the user
 * holds the Admin role action; no object is looked up for the role check.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.Badges.Dtos;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using JetBrains.Annotations;

namespace Brivitro.Application.Features.Badges.Commands.EditBadge;

public class EditBadgeCommandAuthorizer : PermissionAuthorizer<EditBadgeCommand>
{
	public EditBadgeCommandAuthorizer()
	{
		Require()
			.License(FunctionalityEnum.Functionality.Badges);

		Require()
			.Role(RoleActionType.RoleAction.Admin);
	}
}
