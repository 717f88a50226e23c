namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

/// <summary>
/// E-mail notification for a reply added to a feedback; the mail shows the latest replies.
/// </summary>
public interface IFollowingAddSubcommentActionEmailSenderService : IEmailNotificationService
{
}
