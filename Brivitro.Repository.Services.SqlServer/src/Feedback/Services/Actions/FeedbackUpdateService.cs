/*
 * Edits existing feedback: its comment, rating or resolved state, or converts it between
 * non-rating types. Each public method loads the entity through dataService and rejects changes
 * that don't fit the feedback's type. It then mutates the entity, saves through RepositoryContext
 * and returns SelectDTO. Comment, rating and resolved edits copy the old comment first and, after
 * saving, start a notification without awaiting it.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Text;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Extensions;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using System.Threading.Tasks;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.Feedback.Tools;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Actions;

public class FeedbackUpdateService : BaseService, IFeedbackUpdateService
{
    /// <summary>
    /// Built in the constructor over the same context as the base service instead of being
    /// injected.
    /// </summary>
    private readonly FeedbackUpdateDataService dataService;
    /// <summary>
    /// Root provider, used to open a fresh scope for each notification send.
    /// </summary>
    private readonly IServiceProvider services;

    public FeedbackUpdateService(IServiceProvider services, RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
        dataService = new FeedbackUpdateDataService(repositoryContext);
        this.services = services;
    }

    public async Task<CommunityObjectDTO> UpdateFeedbackComment(FeedbackUpdateDTO updateModel)
    {
        FeedbackDataValidationService.ValidateFeedbackMessage(updateModel);

        EntityFrameworkModel.Models.Feedback feedback = await dataService.GetFeedback(updateModel.FeedbackID);
        // Copy of the comment before it is overwritten, later handed to the notification. A null
        // comment becomes an empty string here.
        string originalFeedback = new StringBuilder(feedback.Comment)?.ToString();
        // The rating is set only for Rating-type updates that carry a rating and either change it
        // or add a comment where none was stored. For example, stored 3 and update 5 gives 5,
        // while a null update rating keeps 3.
        if (updateModel.Rating != null && updateModel.Type == FeedbackTypeEnum.FeedbackType.Rating &&
            (updateModel.Rating != feedback.Rating || (string.IsNullOrEmpty(feedback.Comment) && !string.IsNullOrEmpty(updateModel.Comment))))
        {
            feedback.Rating = updateModel.Rating;
        }

        // The comment is replaced whether or not the rating branch ran.
        feedback.Comment = updateModel.Comment;
        feedback.LastModificationDate = DateTime.Now;

        await RepositoryContext.SaveChangesAsync();

        // Discarding the task lets the method return before the notification finishes.
        _ = SendNotifications(originalFeedback, feedback, NotificationEnum.NotificationTextName.EDIT_COM_ON_WATCH_OBJ);
        return feedback.SelectDTO();
    }
    
    public async Task<CommunityObjectDTO> UpdateRating(FeedbackUpdateDTO updateModel)
    {
        FeedbackDataValidationService.ValidateFeedbackRating(updateModel);

        EntityFrameworkModel.Models.Feedback feedback = await dataService.GetFeedback(updateModel.FeedbackID);
        string originalFeedback = new StringBuilder(feedback.Comment)?.ToString();
        // Throws before anything is saved if the stored feedback is not of the Rating type.
        await UpdateRating(updateModel, feedback);

        await RepositoryContext.SaveChangesAsync();

        _ = SendNotifications(originalFeedback, feedback, NotificationEnum.NotificationTextName.EDIT_COM_ON_WATCH_OBJ);
        return feedback.SelectDTO();
    }

    public async Task<CommunityObjectDTO> ConvertFeedback(FeedbackConvertDTO convertModel)
    {
        // Converting into a rating or out of one is refused, so only the other types can be
        // swapped.
        if (convertModel.Type == FeedbackTypeEnum.FeedbackType.Rating)
        {
            throw new NotSupportedException($"Can not convert to provided type ({convertModel.Type}).");
        }

        EntityFrameworkModel.Models.Feedback feedback = await dataService.GetFeedback(convertModel.FeedbackId);
        if (FeedbackTypeEnum.StringToType(feedback.Type) == FeedbackTypeEnum.FeedbackType.Rating)
        {
            throw new NotSupportedException($"Can not convert feedback of type { feedback.Type }");
        }

        feedback.Type = FeedbackTypeEnum.TypeToString(convertModel.Type);
        // A plain comment has no resolved state and gets null, while any other target type starts
        // unresolved. Conversion neither sets LastModificationDate nor sends a notification.
        feedback.Resolved = convertModel.Type == FeedbackTypeEnum.FeedbackType.Comment ? null : false;

        await RepositoryContext.SaveChangesAsync();

        return feedback.SelectDTO();
    }

    public async Task<CommunityObjectDTO> UpdateFeedbackResolved(FeedbackUpdateDTO updateModel)
    {
        EntityFrameworkModel.Models.Feedback feedback = await dataService.GetFeedback(updateModel.FeedbackID);
        string originalFeedback = new StringBuilder(feedback.Comment)?.ToString();
        // Types without a status cannot be resolved or reopened; this is checked before anything
        // changes.
        if (!FeedbackStatusService.HasStatus(feedback.Type))
        {
            throw new NotSupportedException($"Can not update 'resolved' field of feedback of type {feedback.Type}");
        }

        feedback.Resolved = updateModel.Resolved;
        feedback.LastModificationDate = DateTime.Now;

        await RepositoryContext.SaveChangesAsync();

        // A null Resolved value matches neither arm, so no notification is sent for it.
        if (feedback.Resolved != null)
        _ = SendNotifications(originalFeedback,
            feedback,
            feedback.Resolved switch
            {
                true => NotificationEnum.NotificationTextName.CLOSE_COM_ON_WATCH_OBJ,
                false => NotificationEnum.NotificationTextName.OPEN_COM_ON_WATCH_OBJ,
            },
            FollowingAction.Stopped);
        return feedback.SelectDTO();
    }

    #region Private methods

    /// <summary>
    /// All work is synchronous on the loaded entity, and the caller saves afterwards. The completed
    /// task only lets the public UpdateRating await it.
    /// </summary>
    private Task UpdateRating(FeedbackUpdateDTO updateModel, EntityFrameworkModel.Models.Feedback feedback)
    {
        if (FeedbackTypeEnum.StringToType(feedback.Type) != FeedbackTypeEnum.FeedbackType.Rating)
        {
            throw new NotSupportedException($"Can not update rating field of type {feedback.Type}");
        }

        feedback.Rating = updateModel.Rating;
        feedback.LastModificationDate = DateTime.Now;

        return Task.CompletedTask;
    }
    
    /// <summary>
    /// Resolves both services from a new scope, which is disposed when the send completes, and
    /// passes the current user's login. Without an explicit following action, one is derived from
    /// the feedback type by FeedbackFollowingActionMapper.
    /// </summary>
    private async Task SendNotifications(string originalFeedback, EntityFrameworkModel.Models.Feedback feedback, NotificationEnum.NotificationTextName notificationTextName, FollowingAction? followingAction = null)
    {
        using IServiceScope scope = this.services.CreateScope();
        INotificationService notificationService = scope.ServiceProvider.GetRequiredService<INotificationService>();
        ICurrentUserService currentUserService = scope.ServiceProvider.GetRequiredService<ICurrentUserService>();
        await notificationService.SendNotification(currentUserService.Login, originalFeedback, feedback.FeedbackId,
            followingAction.GetValueOrDefault(FeedbackFollowingActionMapper.GetObjectCommentEditAction(FeedbackTypeEnum.StringToType(feedback.Type))), notificationTextName);
    }

    #endregion
}
