namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// A user with the grants (direct or through groups) that reach one container.
    /// </summary>
    public class PermittedUserDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public IEnumerable<PermissionDTO> Permissions { get; set; }

        public PermittedUserDTO(int id, string name, IEnumerable<PermissionDTO> permissions)
        {
            Id = id;
            Name = name;
            Permissions = permissions;
        }
    }
}
