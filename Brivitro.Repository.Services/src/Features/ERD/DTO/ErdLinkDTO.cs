/*
 * Describes one relationship drawn as a line on an area's diagram. It holds the relationship
 * itself, its own link style, and flags for whether the label and join condition are shown or the
 * line is hidden.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;

namespace Brivitro.Repository.Services.Features.ERD.DTO
{
    public class ErdLinkDTO
    {
        public int Id { get; set; }
        public int AreaId { get; set; }
        public int RelationshipId { get; set; }
        public RelationshipDTO Relationship { get; set; }
        public ValueNameDTO LinkStyle { get; set; }
        public bool ShowLabel { get; set; }
        public bool ShowJoinCondition { get; set; }
        public bool IsHidden { get; set; }
        public string Title { get; set; }
        public string JoinCondition { get; set; }
    }
}
