/*
 * Gates a MediatR request on a PermissionAuthorizer registered for its request type. With no
 * authorizer the request passes straight through; otherwise the authorizer validates the request,
 * and only a successful Result lets the handler run. A failed check short-circuits the pipeline
 * and returns a failure TResponse built from the authorizer's errors, so the handler is never
 * called.
 */
using System;
using System.Linq;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Application.Common.Behaviors
{
    public class PermissionBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
        where TResponse : Result
    {
        private readonly IServiceProvider serviceProvider;

        public PermissionBehavior(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }
        
        public async System.Threading.Tasks.Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, System.Threading.CancellationToken cancellationToken)
        {
            PermissionAuthorizer<TRequest> permissionAuthorizer = serviceProvider.GetService<PermissionAuthorizer<TRequest>>();
            if (permissionAuthorizer is null)
            {
                return await next();
            }

            Result result = await permissionAuthorizer.ValidateAsync(request, serviceProvider, cancellationToken);
            if (result.IsSuccess)
            {
                return await next();
            }

            // TResponse is only known to derive from Result, so a generic helper builds the
            // failure instance of that concrete type.
            return GenericValidationResultCreator.CreateFailureValidationResult<TResponse>(result.Errors.ToArray());
        }
    }
}
