/*
 * Creates feedback records for the current user's license, either alone or together with a link to
 * another object. Both paths validate the rating and comment first, look up the user's license by
 * login, map the input to a Feedback entity and save it. The linked path also rejects a second
 * rating of the same object by the same user. It writes the feedback and its link in one
 * transaction, verifies that the target object exists, and only after commit starts notifications
 * without awaiting them. The notifications resolve their own services from a new scope.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Extensions;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Tools;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Actions;

/// <summary>
/// Feedback creation service built on the shared database context; notifications use the service
/// provider rather than injected services.
/// </summary>
public class FeedbackCreateService : BaseService, IFeedbackCreateService
{
    private readonly ILicenseService licenseService;
    private readonly ICurrentUserService currentUserService;
    /// <summary>
    /// Root provider used by SendNotifications to build a scope of its own, because that method
    /// runs after the request's call has already returned.
    /// </summary>
    private readonly IServiceProvider services;

    public FeedbackCreateService(
        IServiceProvider services,
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        ILicenseService licenseService)
        : base(repositoryContext)
    {
        this.licenseService = licenseService;
        this.services = services;
        this.currentUserService = currentUserService;
    }

    public async Task<CommunityObjectDTO> CreateFeedback(FeedbackCreateDTO input)
    {
        FeedbackDataValidationService.ValidateFeedbackRating(input);
        FeedbackDataValidationService.ValidateFeedbackMessage(input);
        // The license id from this lookup is stored on the new feedback, so every created record
        // belongs to the caller's license.
        var license = await licenseService.GetUserLicenseByLoginAsync(currentUserService.Login, true);
        EntityFrameworkModel.Models.Feedback feedback = FeedbackMapper.MapFeedback(input, license.LicenseId);
        RepositoryContext.Feedback.Add(feedback);
        await RepositoryContext.SaveChangesAsync();
        // SaveChangesAsync has filled in the generated FeedbackId before the entity is mapped to
        // the returned DTO.
        return feedback.SelectDTO();
    }

    public async Task<CommunityObjectDTO> CreateFeedbackWithLink(FeedbackWithLinkedObjectCreateDTO input)
    {
        FeedbackDataValidationService.ValidateFeedbackRating(input);
        FeedbackDataValidationService.ValidateFeedbackMessage(input);
        // Duplicate-rating check runs before any write, so a repeated rating fails without opening
        // a transaction.
        await Validate(input);
        var license = await licenseService.GetUserLicenseByLoginAsync(currentUserService.Login, true);
        EntityFrameworkModel.Models.Feedback feedback = FeedbackMapper.MapFeedback(input, license.LicenseId);

        //Save feedback and feedback link in single transaction 
        using (var transaction = RepositoryContext.Database.BeginTransaction())
        {
            try
            {
                RepositoryContext.Feedback.Add(feedback);
                // This first save produces feedback.FeedbackId, which the link row below needs as
                // its foreign key.
                await RepositoryContext.SaveChangesAsync();

                var feedbackLinks = new EntityFrameworkModel.Models.FeedbackLinks
                {
                    FeedbackId = feedback.FeedbackId,
                    ObjectId = input.ObjectId,
                    ObjectType = input.ValidatedObjectClass
                };

                RepositoryContext.FeedbackLinks.Add(feedbackLinks);
                // The link is written before the target object's existence is checked, so the
                // rollback below removes both rows when that check fails.
                await RepositoryContext.SaveChangesAsync();

                // Check if object to be linked exists and raise ObjectNotFoundException
                FeedbackLinkResult linkResult = await RepositoryContext.FeedbackLinkResult
                    .FromSqlRaw(FeedbackLinkQueryBuilder.GetFeedbackLinkQuery(input.ObjectId, input.ValidatedObjectClass))
                    .FirstOrDefaultAsync();

                // Throws ObjectNotFoundException when the query returned no row, which reaches the
                // catch and rolls back the feedback and its link.
                Validate(linkResult, input.ValidatedObjectClass, input.ObjectId);

                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                // Rethrows the original exception after rollback, so callers see the validation or
                // database error unchanged.
                throw;
            }
        }

        // Not awaited: the DTO is returned without waiting for notifications, and an exception
        // raised inside them does not reach this caller.
        _ = SendNotifications(feedback);
        return feedback.SelectDTO();
    }

    /// <summary>
    /// Only Rating feedback is checked. A match needs the same login compared case-insensitively,
    /// the same object id and class, and the rating type string, so comments on an object may
    /// repeat freely.
    /// </summary>
    private async Task Validate(FeedbackWithLinkedObjectCreateDTO feedback)
    {
        // Throw AlreadyExistsException when user tries to insert duplicated rating
        if (feedback.Type == FeedbackTypeEnum.FeedbackType.Rating)
        {
            var stringType = FeedbackTypeEnum.TypeToString(feedback.Type);
            if (await RepositoryContext.FeedbackLinks
                    .Include(x => x.Feedback)
                    .ThenInclude(x => x.User)
                    .Where(x => x.Feedback.User.Login.ToLower().Equals(currentUserService.Login.ToLower()) &&
                                x.ObjectId == feedback.ObjectId &&
                                x.ObjectType.Equals(feedback.ValidatedObjectClass) &&
                                x.Feedback.Type.Equals(stringType))
                    .FirstOrDefaultAsync() is not null)
            {
                throw new AlreadyExistsException($"{currentUserService.Login} has already rated this object.");
            }
        }
    }

    private static void Validate(FeedbackLinkResult feedbackLinkResult, string objectClass, int ID)
    {
        if (feedbackLinkResult == null)
        {
            ThrowNotFoundException(objectClass, ID);
        }
    }

    private static void ThrowNotFoundException(string objectClass, int ID)
    {
        throw new ObjectNotFoundException($"Specified object with provided class ({objectClass}) and ID ({ID}) does not exist.)");
    }

    /// <summary>
    /// Mentioned users are notified first, then followers of the object through the
    /// following-notification service. The text name is picked from Resolved: null gives
    /// ADD_COM_ON_WATCH_OBJ and false gives OPEN_COM_ON_WATCH_OBJ.
    /// </summary>
    private async Task SendNotifications(EntityFrameworkModel.Models.Feedback feedback)
    {
        using var scope = services.CreateScope();
        var followingNotificationService = scope.ServiceProvider.GetRequiredService<INotificationService>();
        var currentUserService = scope.ServiceProvider.GetRequiredService<ICurrentUserService>();
        var webNotificationService = scope.ServiceProvider.GetRequiredService<IWebNotificationService>();

        var usersMentioned = CommentSearchingExtension.GetMentionedUsers(feedback.Comment);

        await SendMentionUserNotifications(feedback, usersMentioned, webNotificationService, currentUserService);

        var notification = feedback.Resolved switch
        {
            null => NotificationEnum.NotificationTextName.ADD_COM_ON_WATCH_OBJ,
            false => NotificationEnum.NotificationTextName.OPEN_COM_ON_WATCH_OBJ
        };

        await followingNotificationService.SendNotification(
            currentUserService.Login,
            null,
            feedback.FeedbackId,
            FeedbackFollowingActionMapper.GetObjectCommentAddAction(
                FeedbackTypeEnum.StringToType(feedback.Type)),
            notification);
    }

    /// <summary>
    /// Sends PING_IN_COM to the mentioned user ids, pointing at the first linked object. It sends
    /// nothing when the feedback has no link in its FeedbackLinks collection.
    /// </summary>
    private static async Task SendMentionUserNotifications(EntityFrameworkModel.Models.Feedback feedback, List<int> usersMentioned,
        IWebNotificationService webNotificationService, ICurrentUserService currentUserService)
    {
        var feedbackLink = feedback.FeedbackLinks?.FirstOrDefault();
        if (feedbackLink != null)
        {
            await webNotificationService.SendNotificationsAsync(
                currentUserService.Id,
                usersMentioned,
                NotificationEnum.NotificationTextName.PING_IN_COM,
                feedbackLink.ObjectId,
                feedbackLink.ObjectType);
        }
    }
}
