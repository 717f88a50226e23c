/*
 * Applies a batch of named custom field values to one object by matching each name against the
 * cached custom field definitions and sending one update command per match through the mediator.
 * Definitions are read once, before the loop. Fields whose name has no definition are skipped
 * without any error. The results returned by the dispatched commands are not inspected, so the
 * handler returns success whenever no exception escapes.
 */
using MediatR;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.CustomFields.Commands.UpdateCustomFieldsValues;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;

public class MultipleCustomFieldValuesUpdateCommandHandler : ICommandRequestHandler<MultipleCustomFieldValuesUpdateCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public MultipleCustomFieldValuesUpdateCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(MultipleCustomFieldValuesUpdateCommand request, CancellationToken cancellationToken)
    {
        var definitions = await unitOfWork.CustomFieldsRepository.GetDefinitionsWithClassificatorsFromCache(cancellationToken);

        foreach (var field in request.CustomFieldCollection.Fields)
        {
            // Matching uses exact FieldName equality; if several definitions share a name, only
            // the first one found is used.
            var definition = definitions.FirstOrDefault(definition => definition.FieldName == field.Name);
            if (definition is not null)
            {
                // Each update is awaited before the next is sent, so updates run in the
                // collection's order. The definition's stored type string is converted to the enum
                // here for the inner command.
                await mediator.Send(
                    new UpdateCustomFieldsValuesCommand()
                    {
                        NewValue = field.Value,
                        ObjectType = request.ObjectIdWithType.ObjectType,
                        ObjectId = request.ObjectIdWithType.ObjectId,
                        CustomFieldDefinitionId = definition.CustomFieldId,
                        CustomFieldType = CustomFieldTypeEnum.StringToType(definition.Type)
                    },
                cancellationToken);
            }
        }

        return Result.Success();
    }
}
