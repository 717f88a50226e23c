/*
 * Syncs the stored values of one custom field on one object with a new string value, acting only
 * for open-definition field types. Handle loads the current values for the object, object type and
 * definition, then routes to the list or the tags branch. An open type that is neither of these
 * falls through unchanged. ListOpen works only on the first stored value, adding, removing or
 * replacing it. TagsOpen splits a comma-separated string and diffs it against the stored values.
 * Every path returns Success.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFieldsValues.Models;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Application.Features.CustomFields.Commands.UpdateCustomFieldsValues;

internal sealed class UpdateCustomFieldsValuesCommandHandler :
    ICommandRequestHandler<UpdateCustomFieldsValuesCommand>
{
    Brivitro.Persistence.IUnitOfWork unitOfWork;

    public UpdateCustomFieldsValuesCommandHandler(Brivitro.Persistence.IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(UpdateCustomFieldsValuesCommand request, CancellationToken cancellationToken)
    {
        // Non-open types return success without touching the repository.
        if (!CustomFieldTypeEnum.IsOpenDefinitionType(request.CustomFieldType))
            return Result.Success();

        var values = await unitOfWork.CustomFieldsValuesRepository.GetValuesAsync(request.ObjectId,
            request.ObjectType, request.CustomFieldDefinitionId, cancellationToken);

        switch (request.CustomFieldType)
        {
            case CustomFieldTypeEnum.CustomFieldType.ListOpen:
                await HandleListOpen(request, cancellationToken, values);
                break;

            case CustomFieldTypeEnum.CustomFieldType.TagsOpen:
                await HandleTagsOpen(request, cancellationToken, values);
                break;

        }

        return Result.Success();
    }

    private async Task HandleListOpen(UpdateCustomFieldsValuesCommand request, CancellationToken cancellationToken,
        IReadOnlyList<CustomFieldValueDto> customFieldValues)
    {
        var currentValue = customFieldValues.FirstOrDefault();



        // A blank new value with nothing stored needs no change. With a stored value, a
        // whitespace-only NewValue such as "  " is not empty for IsNullOrEmpty below, so it
        // reaches UpdateOldListOpenValue and is stored as given.
        if (currentValue == null && string.IsNullOrWhiteSpace(request.NewValue))
            return;

        if (currentValue == null)
        {
            await AddingNewListOpenValue(request, cancellationToken);
            return;
        }

        if (string.IsNullOrEmpty(request.NewValue))
        {
            await unitOfWork.CustomFieldsValuesRepository.RemoveAsync([currentValue!], cancellationToken);
            return;
        }

        await UpdateOldListOpenValue(request, cancellationToken, currentValue);
    }

    private async Task HandleTagsOpen(UpdateCustomFieldsValuesCommand request, CancellationToken cancellationToken,
        IReadOnlyList<CustomFieldValueDto> customFieldValues)
    {
        // Example: "a, b,,b " splits to "a", " b", "b " once the empty entry is dropped, then
        // trims to a, b, b. Duplicates stay, so with nothing stored both b entries are added. A
        // null NewValue gives an empty list, which removes every stored value.
        var values = request.NewValue?.Split(",", StringSplitOptions.RemoveEmptyEntries)
            .Where(value => !string.IsNullOrWhiteSpace(value))
            .Select(x => x.Trim())
            .ToList() ?? [];

        // List.Contains uses exact, case-sensitive string equality, so "A" stored and "a" sent
        // counts as a removal plus an addition.
        var toRemove = customFieldValues
            .Where(x => !values.Contains(x.Value))
            .ToList();

        await unitOfWork.CustomFieldsValuesRepository.RemoveAsync(toRemove, cancellationToken);

        // Compares against the list loaded before removal. For example, stored {a, c} and new
        // "a,b" removes c and adds b, while a is left untouched.
        var toAdd = values
            .Where(value => customFieldValues.All(cf => cf.Value != value))
            .Select(value => new CustomFieldValueDto
            {
                CustomFieldId = request.CustomFieldDefinitionId,
                ObjectId = request.ObjectId,
                ObjectType = request.ObjectType,
                Value = value
            }).ToList();

        await unitOfWork.CustomFieldsValuesRepository.AddRangeAsync(toAdd, cancellationToken);
    }

    private async Task UpdateOldListOpenValue(UpdateCustomFieldsValuesCommand request,
        CancellationToken cancellationToken, CustomFieldValueDto currentValue)
    {
        // The with expression copies the value, changing only Value, so the id and key fields
        // carried into UpdateAsync stay the same.
        currentValue = currentValue with
        {
            Value = request.NewValue
        };

        await unitOfWork.CustomFieldsValuesRepository.UpdateAsync(currentValue, cancellationToken);
    }

    private async Task AddingNewListOpenValue(UpdateCustomFieldsValuesCommand request,
        CancellationToken cancellationToken)
    {
        // The new value uses the same definition id, object id and object type that Handle used
        // for its lookup, so a later call finds it.
        var customFieldValue = new CustomFieldValueDto
        {
            CustomFieldId = request.CustomFieldDefinitionId,
            ObjectId = request.ObjectId,
            ObjectType = request.ObjectType,
            Value = request.NewValue
        };
        await unitOfWork.CustomFieldsValuesRepository.AddRangeAsync([customFieldValue], cancellationToken);
    }
}
