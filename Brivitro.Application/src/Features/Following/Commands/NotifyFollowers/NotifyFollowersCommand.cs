/*
 * Tells everyone following an object that it was edited. The handler opens a fresh
 * dependency-injection scope and resolves the web notification service and the current-user
 * service from it. It then fetches the object's followers by type and id and sends them an
 * edit-watch notification with the current user as sender. The scope, and the disposable services
 * resolved in it, are disposed when the block ends.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Following.Commands.NotifyFollowers;

public sealed record NotifyFollowersCommand(ObjectIdWithType ObjectIdWithType) : ICommandRequest;

public class NotifyFollowersCommandHandler : ICommandRequestHandler<NotifyFollowersCommand>
{
    private readonly IServiceProvider serviceProvider;

    public NotifyFollowersCommandHandler(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider;
    }

    public async Task<Result> Handle(NotifyFollowersCommand request, CancellationToken cancellationToken)
    {
        using (var scope = serviceProvider.CreateScope())
        {
            IWebNotificationService webNotificationService = scope.ServiceProvider.GetRequiredService<IWebNotificationService>();
            IBaseCurrentUserService currentUserService = scope.ServiceProvider.GetRequiredService<IBaseCurrentUserService>();
            var followers = await webNotificationService.GetFollowers(request.ObjectIdWithType.ObjectType, request.ObjectIdWithType.ObjectId);

            // When the follower list is empty, the send call is skipped entirely.
            if (followers.Count > 0)
            {
                // A current-user id of 0 is sent as a null sender id, while any other id, for
                // example 42, is passed as it is.
                await webNotificationService.SendNotificationsAsync(currentUserService.Id != 0 ? currentUserService.Id : null, followers,
                    NotificationEnum.NotificationTextName.EDIT_WATCH_OBJ, request.ObjectIdWithType.ObjectId, request.ObjectIdWithType.ObjectType);
            }
        }

        return Result.Success();
    }
}
