/*
 * Output for one column pair of a relationship. RelationshipColumnPairsDTOBuilder sets the ids,
 * position, status and metadata on every build. It sets ForeignColumn and PrimaryColumn only when
 * column joins are requested, and leaves Relationship and Type unset.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;

namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public class RelationshipColumnPairsDTO
    {
        public int Id { get; set; }

        public int RelationshipId { get; set; }
        public RelationshipDTO Relationship { get; set; }

        public int ForeignColumnId { get; set; }
        public ColumnDTO ForeignColumn { get; set; }

        public int PrimaryColumnId { get; set; }
        public ColumnDTO PrimaryColumn { get; set; }

        public int OrdinalPosition { get; set; }
        public ValueNameDTO Status { get; set; }
        public ValueNameDTO Type { get; set; }
        public MetadataDTO Metadata { get; set; }
    }
}
