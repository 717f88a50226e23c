/*
 * Checks a custom-instance delete in two stages. The id must first pass MustBeValidId. Only then
 * does the database check run: it asks whether an instance with that id exists whose rule type is
 * CUSTOM_SQL. If the row is missing, or its rule is not custom, the same notFound code and message
 * are reported.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityCustomInstance;

public sealed class DeleteDataQualityCustomInstanceCommandValidator : AbstractValidator<DeleteDataQualityCustomInstanceCommand>
{
    public DeleteDataQualityCustomInstanceCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.InstanceId).MustBeValidId()
            .DependentRules(() =>
            {
                // DependentRules keeps this database query from running on an id that already
                // failed the basic check.
                RuleFor(command => command.InstanceId)
                    .MustAsync(async (instanceId, cancellationToken) =>
                            await unitOfWork.DataQualityInstancesRepository.Query()
                                .AnyAsync(instance => instance.RuleInstanceId == instanceId && instance.Rule.Type == "CUSTOM_SQL", cancellationToken)
                    )
                    .WithErrorCode(_Errors.DataQualityInstanceErrors.notFound.Code)
                    .WithMessage(_Errors.DataQualityInstanceErrors.notFound.Description);
            });
    }
}
