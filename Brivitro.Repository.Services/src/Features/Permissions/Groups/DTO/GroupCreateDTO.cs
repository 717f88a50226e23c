using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.DTO
{
    /// <summary>
    /// A new user group; the name is trimmed and checked for clashes by the write service.
    /// </summary>
    public class GroupCreateDTO
    {
        [Required]
        public string Name { get; set; }
        public bool IsDefault { get; set; }
    }
}
