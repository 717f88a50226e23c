/*
 * Sets the permissions a DeleteLinkCommand needs: the license must include the Badges
 * functionality, and the Badge role action is checked against the object the link is attached to,
 * which is found by loading the link.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.Badges.Dtos;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using JetBrains.Annotations;

namespace Brivitro.Application.Features.Badges.Commands.DeleteLink;

public class DeleteLinkCommandAuthorizer : PermissionAuthorizer<DeleteLinkCommand>
{
	public DeleteLinkCommandAuthorizer(IUnitOfWork unitOfWork)
	{
		Require()
			.License(FunctionalityEnum.Functionality.Badges);

		// The lambda loads the link by BadgeLinkId and returns its object id and type, so the role
		// is checked on that object rather than globally.
		RequireFor(async command =>
		{
			var link = await unitOfWork.BadgeLinksRepository.GetLinkById(command.BadgeLinkId, CancellationToken.None);
			return new ObjectIdWithType(link.ObjectId, link.ObjectType);
		}).Role(RoleActionType.RoleAction.Badge);
	}
}
