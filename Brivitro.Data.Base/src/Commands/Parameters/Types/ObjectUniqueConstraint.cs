namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A unique key or primary key of a table as edited in the documentation, with its columns.
/// </summary>
public class ObjectUniqueConstraint : BaseWithCustomFields
{
    public readonly string ObjectType = "KEY";
    public int UniqueConstraintId { get; set; }
    public int TableId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public bool IsPrimaryKey { get; set; }
    public bool IsUserDefined { get; set; }
    public string Source { get; set; }
    public ObjectIdColumnId[] Columns { get; set; }
}
