/*
 * Shared state between a builder, the validators it creates and the authorizer: an optional object
 * selector, an optional run condition, and the validators in order.
 */
using Brivitro.Application.Common.MediatorAuthorizer.Validators;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.MediatorAuthorizer
{
    public class PermissionRule<TRequest>
    {
        public Func<TRequest, Task<ObjectIdWithType>>? ObjectIdWithTypeSelector { get; init; }
        /// <summary>
        /// Settable, unlike the selector, because When and WhenAsync assign it after the rule
        /// exists.
        /// </summary>
        public Func<TRequest, CancellationToken, Task<bool>>? ConditionSelector { get; set; }
        public List<IPermissionValidator<TRequest>> Validators { get; } = [];
    }
}
