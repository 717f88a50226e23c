/*
 * Holds the ids of a foreign column and its primary column.
 */
namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public class ColumnPairCreateDTO
    {
        public int ForeignColumnId { get; set; }
        public int PrimaryColumnId { get; set; }
    }
}
