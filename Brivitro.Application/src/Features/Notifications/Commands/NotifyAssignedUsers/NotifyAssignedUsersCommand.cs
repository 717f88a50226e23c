/*
 * Sends a user-assignment notification for each custom field in a collection whose definition has
 * the user type. The handler loads field definitions from the repository's cache and matches each
 * incoming field to one by name. For each match it dispatches a UserAssignedNotificationCommand
 * through the mediator, carrying the object's type and id, the field name and its value. Fields
 * without a matching definition, or with another type, are passed over.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFields.Commands.UserAssignedNotification;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;

namespace Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers
{
    public record NotifyAssignedUsersCommand(
        ObjectIdWithType ObjectIdWithType,
        CustomFieldCollection CustomFieldCollection) : ICommandRequest
    {
    }

    public class NotifyAssignedUsersCommandHandler : ICommandRequestHandler<NotifyAssignedUsersCommand>
    {
        private IUnitOfWork unitOfWork;
        private IMediator mediator;

        public NotifyAssignedUsersCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
        {
            this.unitOfWork = unitOfWork;
            this.mediator = mediator;
        }

        public async Task<Result> Handle(NotifyAssignedUsersCommand request, CancellationToken cancellationToken)
        {
            // Definitions are fetched once before the loop, so each field lookup is an in-memory
            // search.
            var customFieldDefinitions = await unitOfWork.CustomFieldsRepository.GetDefinitionsWithClassificatorsFromCache(cancellationToken);

            foreach (var field in request.CustomFieldCollection.Fields)
            {
                // Exact FieldName match: a field with no definition gets null and is skipped, and
                // if definition names repeat, only the first one counts.
                var currentCustomFieldDefinition = customFieldDefinitions
                    .FirstOrDefault(definition => definition.FieldName == field.Name);

                // The type is compared as a string built from the enum by TypeToString, so the
                // stored Type must equal that string exactly.
                if (currentCustomFieldDefinition != null && 
                    currentCustomFieldDefinition.Type == CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.User))
                {
                    // The send is awaited, so notification failures reach this result, and the
                    // handler returns after the sends finish.
                    await mediator.Send(new UserAssignedNotificationCommand
                    {
                        ObjectType = request.ObjectIdWithType.ObjectType,
                        ObjectId = request.ObjectIdWithType.ObjectId,
                        FieldName = field.Name,
                        Value = field.Value
                    }, cancellationToken);
                }
            }

            // Also reached when the collection has no fields or none of them is of the user type.
            return Result.Success();
        }
    }
}
