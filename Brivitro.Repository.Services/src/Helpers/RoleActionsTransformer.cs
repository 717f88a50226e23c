using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Repository.Services.Helpers;

/// <summary>
/// Turns the stored action list of a permission row (codes such as DOCUMENTATION_VIEW, separated by
/// commas) into role actions.
/// </summary>
public class RoleActionsTransformer
{
    public IEnumerable<RoleActionType.RoleAction> TransformActions(string actions)
    {
        if (string.IsNullOrWhiteSpace(actions))
        {
            return [];
        }

        return actions.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(RoleActionType.StringToType)
            .Distinct();
    }
}
