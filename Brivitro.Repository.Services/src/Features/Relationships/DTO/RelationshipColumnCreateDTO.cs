/*
 * One column mapping for relationship input: the two column ids and an ordinal position.
 */
namespace Brivitro.Repository.Services.Features.Relationships.DTO;

public class RelationshipColumnCreateDTO
{
    public int ColumnFkId { get; set; }
    public int ColumnPkId { get; set; }
    public int OrdinalPosition { get; set; }
}
