/*
 * Fluent rule builder for global permissions: Role and License return the concrete builder, so
 * calls chain, while When and WhenAsync return void and so end the chain.
 */
using System.Threading;
using Brivitro.Persistence.Common.Enums;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Common.MediatorAuthorizer.Builders;
public interface IGlobalPermissionRuleBuilder<TRequest>
{
    GlobalPermissionRuleBuilder<TRequest> Role(RoleActionType.RoleAction role);
    GlobalPermissionRuleBuilder<TRequest> License(FunctionalityEnum.Functionality functionality);
    void WhenAsync(Func<TRequest, CancellationToken, Task<bool>> conditionSelector);
    void When(Func<TRequest, bool> conditionSelector);
}
