/*
 * Holds documentation-view action filters for several asset kinds. Most derive from
 * BasePermissionAttribute: they pass a permission service and the DocumentationView role, and
 * where needed they name the id-bearing argument in idParam or override how the id is read. The
 * glossary-wide and any-documentation filters derive from BaseRepositoryPermissionAttribute and
 * take no id. They answer by asking the repository permission service and RepositoryDbContext
 * about the current user. ViewableAttribute reads an int argument and lets the action run only
 * when that node or any of its children is viewable.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Following.Factories;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class ERDDocumentationViewPermissionAttribute : BasePermissionAttribute
{
	public ERDDocumentationViewPermissionAttribute(IERDPermissionService eRDPermissionService)
			: base(eRDPermissionService, RoleAction.DocumentationView)
	{
		// ERD permission is checked against an area id, so actions using this filter must take an
		// areaId argument.
		idParam = "areaId";
	}
}

public class FollowingObjectDocumentationViewAttribute : BasePermissionAttribute
{
	/// <summary>
	/// GetIdParameter sets this from the posted item and HasPermission reads it. It is instance
	/// state that carries the item's type between those two calls.
	/// </summary>
	private FollowingObjectTypeEnum.FollowingObjectType objectType;
	private readonly FollowingObjectPermissionServiceFactory followingObjectPermissionServiceFactory;

	public FollowingObjectDocumentationViewAttribute(FollowingObjectPermissionServiceFactory followingObjectPermissionServiceFactory) 
	{
		// The id and the object type both come from the FollowingActionDTO bound to the model
		// argument, not from separate arguments.
		idParam = "model";
		this.followingObjectPermissionServiceFactory = followingObjectPermissionServiceFactory;
	}
	
	/// <summary>
	/// A type with no registered service is refused rather than let through (the follow types hold
	/// no URL item).
	/// </summary>
	protected override async Task<bool> HasPermission(int id)
	{
		// objectType holds whatever the latest GetIdParameter call stored, so this relies on the
		// id having been read before the permission check.
		var service = followingObjectPermissionServiceFactory.Get(objectType);

		// The && stops before awaiting when no service comes back, so a missing service yields
		// false.
		return service != null && await service.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);
	}
	
	protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
	{
		FollowingActionDTO followingItemPost = (FollowingActionDTO)context.ActionArguments[parameter.Name];
		objectType = followingItemPost.ObjectType;
		return followingItemPost.ObjectId;
	}
}

public class GlossaryAnyObjectDocumentationViewPermissionAttribute : BaseRepositoryPermissionAttribute
{
	private readonly IPermissionService repositoryPermissionService;
	private readonly ICurrentUserService currentUserService;
	private readonly RepositoryDbContext repositoryDbContext;

	public GlossaryAnyObjectDocumentationViewPermissionAttribute(IPermissionService repositoryPermissionService, RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
	{
		this.repositoryPermissionService = repositoryPermissionService;
		this.repositoryDbContext = repositoryDbContext;
		this.currentUserService = currentUserService;
	}
	
	/// <summary>
	/// A repository-wide DocumentationView grant is enough on its own. The term-permission query
	/// runs only without it.
	/// </summary>
	protected override async Task<bool> HasPermission()
	{
		if (await repositoryPermissionService.IsUserPermittedAsync(RoleAction.DocumentationView))
		{
			return true;
		}

		// Otherwise the user passes when PermissionsTermsV holds any row for the current user id,
		// whichever entry that row refers to.
		return await repositoryDbContext.PermissionsTermsV.Where(pt => pt.UserId == currentUserService.Id).AnyAsync();
	}
}

/// <summary>
/// Defers to the generic view check with the Term object type, so the asset visibility calculator
/// decides visibility for the given id.
/// </summary>
public class GlossaryEntryViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
	public GlossaryEntryViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
			: base(assetVisibilityCalculator, SharedObjectTypeEnum.ObjectType.Term)
	{
	}
}

/// <summary>
/// Supplies the glossary permissions repository as the source for ViewableAttribute's
/// itself-or-children check.
/// </summary>
public class GlossaryViewableAttribute : ViewableAttribute
{
	public GlossaryViewableAttribute(IUnitOfWork unitOfWork)
			: base(unitOfWork.GlossaryPermissionsRepository)
	{
	}
}

public class HasAnyDocumentationViewAttribute : BaseRepositoryPermissionAttribute
{
	private readonly RepositoryDbContext repositoryDbContext;
	private readonly ICurrentUserService currentUserService;

	public HasAnyDocumentationViewAttribute(
			RepositoryDbContext repositoryDbContext,
			ICurrentUserService currentUserService)
	{
		this.repositoryDbContext = repositoryDbContext;
		this.currentUserService = currentUserService;
	}

	protected override Task<bool> HasPermission()
	{
		return HasAnyDocumentationViewInPermissions();
	}

	private async Task<bool> HasAnyDocumentationViewInPermissions()
	{
		// Group grants are checked first. The direct-permission query runs only when no group
		// grants the action, because || short-circuits.
		bool hasAnyDocumentationViewInUserGroups = await HasAnyDocumentationViewInUserGroups();
		return hasAnyDocumentationViewInUserGroups 
				|| await HasAnyDocumentationViewInUserPermissions();
	}

	private async Task<bool> HasAnyDocumentationViewInUserGroups()
	{
		// True when the user belongs to any group holding a permission whose role has an action
		// with the DocumentationView code, on any asset.
		return await repositoryDbContext.UsersUserGroups
				.AnyAsync(ug => ug.UserId == currentUserService.Id
					&& ug.UserGroup.Permissions
						.Any(p => p.Role.RoleActions
							.Any(ra => ra.ActionCode.Equals(RoleActionType.TypeToString(RoleAction.DocumentationView)))));
	}
	
	private async Task<bool> HasAnyDocumentationViewInUserPermissions()
	{
		// The same role-action match as the group query, but over permissions assigned to the user
		// directly.
		return await repositoryDbContext.Permissions
						.AnyAsync(p => p.UserId == currentUserService.Id
			      && p.Role.RoleActions.Any(ra => ra.ActionCode.Equals(RoleActionType.TypeToString(RoleAction.DocumentationView))));
	}
}

/// <summary>
/// Supplies the reporting permissions repository as the source for the itself-or-children check.
/// </summary>
public class ReportingViewableAttribute : ViewableAttribute
{
	public ReportingViewableAttribute(IUnitOfWork unitOfWork)
			: base(unitOfWork.ReportingPermissionsRepository)
	{
	}
}

public abstract class ViewableAttribute : IAsyncActionFilter
{
	private readonly IAssetViewPermissionsRepository viewableObjectService;
	/// <summary>
	/// Name of the int argument holding the node id. It defaults to id, and derived classes may
	/// change it because it is protected.
	/// </summary>
	protected string paramName = "id";

	public ViewableAttribute(IAssetViewPermissionsRepository viewableObjectService)
	{
		this.viewableObjectService = viewableObjectService;
	}

	public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
	{
		// The argument must exist and hold an int, or the lookup or cast throws before the check.
		int nodeId = (int)context.ActionArguments[paramName];
		// A node passes when it or any of its children carries documentation view, so access to
		// one descendant is enough to reach the parent.
		bool result = await this.viewableObjectService.HasItselfOrAnyChildrenDocumentationViewAsync(nodeId);

		if (result)
		{
			await next();
		}
		else
		{
			// Setting Result without calling next short-circuits the pipeline, so the action is
			// not executed.
			context.Result = new ForbidResult();
		}
	}
}

public class TriggerPermissionViewAttribute : BasePermissionAttribute
{
	/// <summary>
	/// Trigger ids go through the base class's own argument handling, with only the
	/// DocumentationView role.
	/// </summary>
	public TriggerPermissionViewAttribute(ITriggersPermissionService triggersPermissionService)
			: base(triggersPermissionService, RoleAction.DocumentationView)
	{ }
}

public class TriggerScriptViewPermissionAttribute : BasePermissionAttribute
{
	public TriggerScriptViewPermissionAttribute(ITriggersPermissionService triggersPermissionService)
			: base(triggersPermissionService, RoleAction.DocumentationView, RoleAction.ScriptsView) 
	{ }
}
