/*
 * Names one column of a unique constraint by constraint name, column name, path and optional
 * position.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class UniqueConstraintColumnForSynchronization : ObjectNameSchemaId
{
    public string ConstraintName { get; set; }
    public string ColumnName { get; set; }
    public int? OrdinalPosition { get; set; }
    public string ColumnPath { get; set; }
}
