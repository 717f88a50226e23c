/*
 * Holds the ordered permission rules for one request type and evaluates them against a request.
 * Require and RequireFor each create a rule, store it and return a builder over that same
 * instance, so later builder calls change the stored rule. ValidateAsync walks the rules in the
 * order they were added, skips any rule whose condition is false, and stops at the first failing
 * validator.
 */
using Brivitro.Application.Common.MediatorAuthorizer.Builders;
using Brivitro.Application.Common.MediatorAuthorizer.Validators;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.MediatorAuthorizer;

public class PermissionAuthorizer<TRequest>
{
    private readonly List<PermissionRule<TRequest>> rules = [];

    public GlobalPermissionRuleBuilder<TRequest> Require()
    {
        var rule = new PermissionRule<TRequest>();

        rules.Add(rule);

        return new(rule);
    }

    /// <summary>
    /// The selector runs once per validator that needs it, each time that validator executes.
    /// </summary>
    public PermissionRuleBuilder<TRequest> RequireFor(Func<TRequest, Task<ObjectIdWithType>> objectIdWithTypeSelector)
    {
        var rule = new PermissionRule<TRequest> { ObjectIdWithTypeSelector = objectIdWithTypeSelector };

        rules.Add(rule);

        return new(rule);
    }

    public async Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        foreach (var rule in rules)
        {
            // A rule with no condition always applies; a false condition skips every validator of
            // that rule.
            if (rule.ConditionSelector == null || await rule.ConditionSelector(request, cancellationToken))
                foreach (var validator in rule.Validators)
                {
                    var result = await validator.ValidateAsync(request, serviceProvider, cancellationToken);

                    // Stops at once: later validators and rules do not run, and only this
                    // failure's errors are returned.
                    if (result.IsFailure) return result;
                }
        }

        // Also returned when there are no rules or every rule was skipped.
        return Result.Success();
    }
}
