/*
 * Fluent builder that fills one PermissionRule with checks that need no target object. Each Role
 * or License call appends a validator to the shared rule and returns the builder, so calls can be
 * chained. When and WhenAsync return nothing and so end the chain; they set the condition that
 * decides whether the rule's validators run at all.
 */
using Brivitro.Application.Common.MediatorAuthorizer.Validators;
using Brivitro.LicenseShared.Licenses.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Application.Common.MediatorAuthorizer.Builders;

public class GlobalPermissionRuleBuilder<TRequest>(PermissionRule<TRequest> rule) : IGlobalPermissionRuleBuilder<TRequest>
{
    public GlobalPermissionRuleBuilder<TRequest> Role(RoleAction role)
    {
        rule.Validators.Add(new GlobalRoleValidator<TRequest>(role));
        return this;
    }

    public GlobalPermissionRuleBuilder<TRequest> License(FunctionalityEnum.Functionality functionality)
    {
        rule.Validators.Add(new LicenseValidator<TRequest>(functionality));
        return this;
    }

    public void WhenAsync(Func<TRequest, CancellationToken, Task<bool>> conditionSelector)
    {
        // Replaces any earlier condition, so a rule has at most one; calling When after WhenAsync
        // keeps only the last.
        rule.ConditionSelector = conditionSelector;
    }

    public void When(Func<TRequest, bool> conditionSelector)
    {
        // The predicate is wrapped in a completed task so the authorizer awaits both forms alike;
        // the cancellation token is ignored.
        rule.ConditionSelector = (request, ct) => Task.FromResult(conditionSelector(request));
    }
}
