namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// All grants of a user: repository-wide ones and those per container.
    /// </summary>
    public class PermissionsDTO
    {
        public IEnumerable<PermissionDTO> RepositoryPermissions { get; set; }
        public IEnumerable<ObjectPermissionsDTO> ObjectPermissions { get; set; }

        public PermissionsDTO(IEnumerable<PermissionDTO> repositoryPermissions, IEnumerable<ObjectPermissionsDTO> objectPermissions)
        {
            RepositoryPermissions = repositoryPermissions;
            ObjectPermissions = objectPermissions;
        }
    }
}
