using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.DTO
{
    /// <summary>
    /// A renamed or re-flagged user group.
    /// </summary>
    public class GroupUpdateDTO
    {
        [Required]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        public bool IsDefault { get; set; }
    }
}
