/*
 * Runs the rest of the MediatR pipeline for any request whose response is a Result. When that
 * Result reports failure, it logs the errors at error level with a logger categorized by the
 * request type. The response is passed back unchanged either way.
 */
using System;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Brivitro.Application.Common.Behaviors
{
    public class LoggingBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
        where TResponse : Result
    {
        private readonly IServiceProvider serviceProvider;

        public LoggingBehavior(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }
        
        public async System.Threading.Tasks.Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, System.Threading.CancellationToken cancellationToken)
        {
            // The logger is resolved from the provider on every call. If none is registered, the
            // request still runs, just without logging.
            ILogger<TRequest> logger = serviceProvider.GetService<ILogger<TRequest>>();
            if (logger is null)
            {
                return await next();
            }

            TResponse response = await next();
            if (response.IsFailure)
            {
                logger.LogError("Request failed, errors: {@errors}", response.Errors);
            }
            
            return response;
        }
    }
}
