/*
 * Adds ColumnFkId to the column entry; ObjectRelation.Columns holds arrays of these.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdColumnsIds : ObjectIdColumnId
{
    public int ColumnFkId { get; set; }
}
