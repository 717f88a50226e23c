namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// The grants of one role for a user: the direct one (or null) and those inherited through
    /// groups (or null).
    /// </summary>
    public class PermissionsDTOContainer
    {
        public PermissionDTO UserPermission { get; set; }
        public IEnumerable<PermissionDTO> GroupPermissions { get; set; }

        public PermissionsDTOContainer(PermissionDTO userPermission, IEnumerable<PermissionDTO> groupPermissions)
        {
            UserPermission = userPermission;
            GroupPermissions = groupPermissions;
        }
    }
}
