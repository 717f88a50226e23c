/*
 * Sends an assignment notification when a User-type custom field gets a value, and otherwise does
 * nothing. Every path returns Success, so skipped cases are silent.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;
using static Brivitro.Shared.Enums.NotificationEnum;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Application.Features.CustomFields.Commands.UserAssignedNotification;

public class UserAssignedNotificationCommandHandler : ICommandRequestHandler<UserAssignedNotificationCommand>
{
    private IServiceProvider _serviceProvider;
    public UserAssignedNotificationCommandHandler(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }
    public async Task<Result> Handle(UserAssignedNotificationCommand request, CancellationToken cancellationToken)
    {
        using var scope = _serviceProvider.CreateScope();
        var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
        IBaseCurrentUserService currentUserService = scope.ServiceProvider.GetRequiredService<IBaseCurrentUserService>();
        var webNotificationService = scope.ServiceProvider.GetRequiredService<IWebNotificationService>();
        // Only the first field returned for the name is checked.
        var customFields = (await unitOfWork.CustomFieldsRepository.GetByFieldNamesAsync(new[] { request.FieldName }, cancellationToken)).FirstOrDefault();
        if (customFields == null || customFields.Type != TypeToString(CustomFieldType.User))
        {
            return Result.Success();
        }

        // The value must parse as an integer user id. For example, "42" notifies user 42, while an
        // empty or non-numeric value returns without sending.
        if(!int.TryParse(request.Value, out int userId))
        {
            return Result.Success();
        }

        if (!await webNotificationService.CheckIfUserWantNotificationByType(userId, NotificationTextName.ASSIGN_TO_CF))
        {
            return Result.Success();
        }

        // A current user id of 0 is sent as a null sender. The recipient's opt-in for ASSIGN_TO_CF
        // was checked just before.
        await webNotificationService.SendNotificationAsync(currentUserService.Id != 0 ? currentUserService.Id : null, userId, NotificationTextName.ASSIGN_TO_CF, request.ObjectId, request.ObjectType);
        return Result.Success();
    }
}
