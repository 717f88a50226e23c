/*
 * Adds a column id and an optional ordinal position to the ObjectId pair.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdColumnId : ObjectId
{
    public int ColumnId { get; set; }
    public int? OrdinalPosition { get; set; }
}
