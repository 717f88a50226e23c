/*
 * Supplies the email sender used when a subcomment is added to a followed feedback thread. Sending
 * and message building come from EmailNotificationSenderService, and only the fetch of the recent
 * comments shown in the email is overridden here. The constructor passes every dependency straight
 * to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Following.Factories;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;

public class FollowingAddSubcommentActionEmailSenderService : EmailNotificationSenderService, IFollowingAddSubcommentActionEmailSenderService
{
    public FollowingAddSubcommentActionEmailSenderService(IEmailSender emailSender, ICurrentUserService currentUserService, FollowingNameableObjectServiceFactory followingNameableObjectServiceFactory, FollowingObjectPermissionServiceFactory followingObjectPermissionServiceFactory, FollowingUsersServiceFactory followingUsersServiceFactory, RepositoryDbContext repositoryDbContext, IEmailSettingsService emailSettingsService, ILogger<FollowingAddSubcommentActionEmailSenderService> logger) : base(emailSender, currentUserService, followingNameableObjectServiceFactory, followingObjectPermissionServiceFactory, followingUsersServiceFactory, repositoryDbContext, emailSettingsService, logger)
    {
    }

    /// <summary>
    /// Returns at most the four newest comments whose FeedbackId matches objectId, newest first,
    /// and an empty list when there are none. For example, six comments yield the four latest by
    /// CreationDate. followingAction does not affect the query.
    /// </summary>
    protected override async Task<List<FeedbackComments>> GetLastComments(int objectId, FollowingAction followingAction)
    {
        return await RepositoryContext.FeedbackComments
            .Where(x => x.FeedbackId == objectId)
            .OrderByDescending(x => x.CreationDate)
            .Take(4)
            .ToListAsync();
    }
}
