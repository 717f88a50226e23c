/*
 * Pairs one role action, built from its code into a RoleActionDTO, with a flag saying whether the
 * role holds that action.
 */
namespace Brivitro.Repository.Services.Features.Permissions.RoleActions.DTO
{
    public class RoleActionContextualDTO
    {
        public RoleActionDTO Action { get; set; }
        public bool BelongsToRole { get; set; }
        public RoleActionContextualDTO(string action, bool belongsToRole)
        {
            BelongsToRole = belongsToRole;
            Action = new RoleActionDTO(action);
        }
    }
}
