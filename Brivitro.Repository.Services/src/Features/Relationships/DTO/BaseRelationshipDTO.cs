/*
 * Common input for creating or updating a relationship: the two table ids, name, optional title
 * and description, and the cardinality of each side.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.Services.Features.Relationships.Enums;

namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public abstract class BaseRelationshipDTO
    {
        [Required]
        public int PKTableId { get; set; }
        [Required]
        public int FKTableId { get; set; }
        [Required]
        public string Name { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// An omitted cardinality reads as ONE, the enum's default.
        /// </summary>
        [Required]
        public CardinalityTypeEnum.CardinalityType FkType { get; set; }
        [Required]
        public CardinalityTypeEnum.CardinalityType PkType { get; set; }
    }
}
