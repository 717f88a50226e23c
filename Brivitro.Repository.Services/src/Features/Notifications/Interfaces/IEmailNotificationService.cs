/*
 * Declares sending notification emails for a feedback item and a followed object, given the
 * following action, the followed object type, and both the original feedback text and the feedback
 * entity.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface IEmailNotificationService
{
    Task SendNotifications(int feedbackId, FollowingAction followingAction, int followedObjectId, FollowingObjectType followedObjectType,
                            string originalFeedback, Brivitro.Repository.EntityFrameworkModel.Models.Feedback feedback);
}
