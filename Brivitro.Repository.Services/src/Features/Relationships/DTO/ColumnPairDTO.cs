/*
 * Pairs the full DTOs of a foreign column and the primary column.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;

namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public class ColumnPairDTO
    {
        public ColumnDTO ForeignColumn { get; set; }
        public ColumnDTO PrimaryColumn { get; set; }
    }
}
