/*
 * Turns a role action code into a display entry: the code itself is kept as Value, while
 * DisplayName and Tooltip are looked up from RoleActionType by that same code.
 */
using Brivitro.Persistence.Common.Models;


namespace Brivitro.Repository.Services.Features.Permissions.RoleActions.DTO
{
    public class RoleActionDTO: ValueNameDTO
    {
        public string Tooltip { get; set; }
        public RoleActionDTO(string action)
        {
            Value = action;
            DisplayName = Brivitro.Persistence.Common.Enums.RoleActionType.StringToDisplayName(action);
            Tooltip = Brivitro.Persistence.Common.Enums.RoleActionType.GetTooltip(action);
        }
    }
}
