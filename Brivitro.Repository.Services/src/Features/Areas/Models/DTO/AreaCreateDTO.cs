/*
 * Input for creating an area: a domain id of at least 1, an optional parent area id and a required
 * name of up to 80 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Areas.Models.DTO
{
    public class AreaCreateDTO
    {
        [Required]
        [Range(1, int.MaxValue)]
        public int DomainId { get; init; }
        public int? ParentAreaId { get; init; }
        [Required]
        [StringLength(80)]
        public string Name { get; init; }
    }
}
