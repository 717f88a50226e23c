/*
 * Holds one named group of role actions; Roles starts as an empty list so callers can add entries
 * without a null check.
 */
namespace Brivitro.Repository.Services.Features.Permissions.RoleActions.DTO
{
    public class GroupedRoleActionsDTO
    {
        public string Group { get; set; }
        public List<RoleActionContextualDTO> Roles { get; set; }

        public GroupedRoleActionsDTO(string group)
        {
            Roles = new List<RoleActionContextualDTO>();
            Group = group;
        }
    }
}
