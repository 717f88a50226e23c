/*
 * Action filter for adding a comment to feedback. It takes the input argument as a comment-create
 * DTO and checks CommunityEdit on the feedback that DTO names. It then either sets a ForbidResult
 * or lets the action run.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

public class CommunityAddCommentPermissionAttribute(IFeedbackWritePermissionService feedbackWritePermissionService) : IAsyncActionFilter
{
    private const string PARAM_NAME = "input";

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        // The indexer throws when no argument is named input, and the cast throws when the
        // argument is another type. A null argument fails on the next line.
        var feedbackCommentCreateDTO = (FeedbackCommentCreateDTO)context.ActionArguments[PARAM_NAME];
        if (!await HasPermission(feedbackCommentCreateDTO.FeedbackID))
        {
            // Setting Result without calling next stops the pipeline, so the action never
            // executes.
            context.Result = new ForbidResult();
        }
        else
        {
            await next();
        }
    }

    protected async Task<bool> HasPermission(int id)
    {
        return await feedbackWritePermissionService.IsUserPermitted(id, RoleActionType.RoleAction.CommunityEdit);
    }
}
