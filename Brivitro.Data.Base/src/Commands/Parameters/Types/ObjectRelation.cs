/*
 * Describes a documented relation between a primary key table and a foreign key table, with
 * cardinalities, a user-defined flag and custom fields.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectRelation : BaseWithCustomFields
{
    public readonly string ObjectType = "RELATION";
    public int RelationId { get; set; }
    public int TablePkId { get; set; }
    public int TableFkId { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string PKCardinality { get; set; }
    public string FKCardinality { get; set; }
    public bool IsUserDefined { get; set; }
    /// <summary>
    /// Each entry pairs a ColumnId with a ColumnFkId, one element for each column pair in the
    /// relation.
    /// </summary>
    public ObjectIdColumnsIds[] Columns { get; set; }
}
