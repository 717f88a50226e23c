namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// A container (data source, glossary, domain or area) that a user or group has grants on.
    /// </summary>
    public class ContainerPermissionsDTO
    {
        public int? ContainerId { get; set; }
        public string Class { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
    }
}
