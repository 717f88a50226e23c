/*
 * Runs every FluentValidation validator registered for the request type, concurrently, before the
 * handler and turns their failures into ApplicationError values. If any error remains, the handler
 * is skipped and a failure TResponse carrying those errors is returned. With no validators or no
 * failures, the request continues down the pipeline.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using FluentValidation;
using MediatR;

namespace Brivitro.Application.Common.Behaviors
{
    public class ValidationBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
        where TRequest : IRequest<TResponse>
        where TResponse : Result
    {
        private readonly IEnumerable<IValidator<TRequest>> validators;

        public ValidationBehavior(IEnumerable<IValidator<TRequest>> validators)
        {
            this.validators = validators;
        }

        public async System.Threading.Tasks.Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, System.Threading.CancellationToken cancellationToken)
        {
            // Without validators there is nothing to await, so the pipeline continues directly.
            if (!validators.Any())
            {
                return await next();
            }

            // Failures from all validators are flattened, null entries are dropped, and each is
            // mapped to its code and message. Distinct relies on ApplicationError equality, so
            // repeated code-and-message pairs collapse only if that type compares by value.
            ApplicationError[] errors = (await System.Threading.Tasks.Task.WhenAll(validators.Select(async validator => await validator.ValidateAsync(request, cancellationToken))))
                                         .SelectMany(validationResult => validationResult.Errors)
                                         .Where(validationFailure => validationFailure is not null)
                                         .Select(failure => new ApplicationError(failure.ErrorCode, failure.ErrorMessage))
                                         .Distinct()
                                         .ToArray();

            if (errors.Any())
            {
                return GenericValidationResultCreator.CreateFailureValidationResult<TResponse>(errors);
            }

            return await next();
        }
    }
}
