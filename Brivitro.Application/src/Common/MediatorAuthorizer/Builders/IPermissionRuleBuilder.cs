/*
 * Fluent per-object permission rule builder: Role, Viewable and Visible return the concrete
 * builder for chaining, and the sync or async condition returns void, ending it.
 */
using System.Threading;
using Brivitro.Persistence.Common.Enums;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Common.MediatorAuthorizer.Builders;

public interface IPermissionRuleBuilder<TRequest>
{
    PermissionRuleBuilder<TRequest> Role(RoleActionType.RoleAction role);
    PermissionRuleBuilder<TRequest> Viewable();
    PermissionRuleBuilder<TRequest> Visible();
    void WhenAsync(Func<TRequest, CancellationToken, Task<bool>> conditionSelector);
    void When(Func<TRequest, bool> conditionSelector);
}
