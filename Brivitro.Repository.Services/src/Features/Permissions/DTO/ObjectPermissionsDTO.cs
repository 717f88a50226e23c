namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// The grants a user has on one database-like container.
    /// </summary>
    public class ObjectPermissionsDTO
    {
        public int Id { get; set; }
        public string Class { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public IEnumerable<PermissionDTO> Permissions { get; set; }
    }
}
