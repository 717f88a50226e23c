/*
 * Checks an enable request in two stages. The id must pass MustBeValidId before any database query
 * runs. The id must then match an instance whose rule type is CUSTOM_SQL. If no instance matches,
 * or its rule is not custom, the notFound code and message are returned, and the handler never
 * runs.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityCustomInstance;

public sealed class EnableDataQualityCustomInstanceCommandValidator : AbstractValidator<EnableDataQualityCustomInstanceCommand>
{
    public EnableDataQualityCustomInstanceCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.InstanceId).MustBeValidId()
            .DependentRules(() =>
            {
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
