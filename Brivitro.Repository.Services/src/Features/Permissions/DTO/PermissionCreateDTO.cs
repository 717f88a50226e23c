namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// A grant to create: EntityId is the user or the group (PermissionMapper decides which),
    /// DatabaseId the container (null for a repository-wide grant).
    /// </summary>
    public class PermissionCreateDTO
    {
        public int? EntityId { get; set; }
        public int RoleId { get; set; }
        public string ObjectType { get; set; }
        public int? DatabaseId { get; set; }
    }
}
