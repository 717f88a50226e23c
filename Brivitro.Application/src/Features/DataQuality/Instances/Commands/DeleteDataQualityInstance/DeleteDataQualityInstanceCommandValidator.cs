/*
 * Mirrors the custom-delete validator with the opposite test. Once MustBeValidId passes, the id
 * must match an instance whose rule type is anything other than CUSTOM_SQL. As a result, custom
 * instances are reported as notFound here and must be deleted through the custom command.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityInstance;

public class DeleteDataQualityInstanceCommandValidator : AbstractValidator<DeleteDataQualityInstanceCommand>
{
    public DeleteDataQualityInstanceCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.InstanceId).MustBeValidId()
           .DependentRules(() =>
           {
               RuleFor(command => command.InstanceId)
                   .MustAsync(async (instanceId, cancellationToken) =>
                           await unitOfWork.DataQualityInstancesRepository.Query()
                               .AnyAsync(instance => instance.RuleInstanceId == instanceId && instance.Rule.Type != "CUSTOM_SQL", cancellationToken)
                   )
                   .WithErrorCode(_Errors.DataQualityInstanceErrors.notFound.Code)
                   .WithMessage(_Errors.DataQualityInstanceErrors.notFound.Description);
           });
    }
}
