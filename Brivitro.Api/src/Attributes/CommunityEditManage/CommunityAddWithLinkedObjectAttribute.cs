/*
 * Action filter for creating feedback attached to an object. It reads the feedbackDTO argument and
 * asks the write-permission service for CommunityEdit on that object's ID and type. It then
 * forbids the request or continues.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

public class CommunityAddWithLinkedObjectAttribute(IFeedbackWritePermissionService feedbackWritePermissionService) : IAsyncActionFilter
{
    private const string PARAM_NAME = "feedbackDTO";

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        // The argument must exist under feedbackDTO and be of this DTO type, or the indexer or
        // cast throws before any check.
        var input = (FeedbackWithLinkedObjectCreateDTO)context.ActionArguments[PARAM_NAME];
        if (!await feedbackWritePermissionService.IsUserPermitted(input.ObjectId, input.ObjectType, RoleActionType.RoleAction.CommunityEdit))
        {
            context.Result = new ForbidResult();
        }
        else
        {
            await next();
        }
    }
}
