/*
 * Fluent builder for a rule tied to one object taken from the request. Role, Viewable and Visible
 * each append a validator that is handed the rule itself. At validation time that validator reads
 * the rule's object selector and uses it without a null check. This builder therefore needs a rule
 * that was created with a selector, as RequireFor does.
 */
using Brivitro.Application.Common.MediatorAuthorizer.Validators;
using System;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Application.Common.MediatorAuthorizer.Builders;

public class PermissionRuleBuilder<TRequest>(PermissionRule<TRequest> rule) : IPermissionRuleBuilder<TRequest>
{
    public PermissionRuleBuilder<TRequest> Role(RoleAction role)
    {
        // The role is checked against the selected object, not globally as in
        // GlobalPermissionRuleBuilder.
        rule.Validators.Add(new RoleValidator<TRequest>(rule, role));
        return this;
    }

    public PermissionRuleBuilder<TRequest> Viewable()
    {
        rule.Validators.Add(new ViewableValidator<TRequest>(rule));
        return this;
    }

    public PermissionRuleBuilder<TRequest> Visible()
    {
        rule.Validators.Add(new VisibleValidator<TRequest>(rule));
        return this;
    }

    public void WhenAsync(Func<TRequest, CancellationToken, Task<bool>> conditionSelector)
    {
        rule.ConditionSelector = conditionSelector;
    }

    public void When(Func<TRequest, bool> conditionSelector)
    {
        // Wrapped in a completed task; the predicate never sees the cancellation token.
        rule.ConditionSelector = (request, ct) => Task.FromResult(conditionSelector(request));
    }
}
