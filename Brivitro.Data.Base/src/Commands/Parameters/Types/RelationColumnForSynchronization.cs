/*
 * Describes one column pair of a relation found during synchronization, by relation name, column
 * names, paths and position, on top of the table data in the base classes.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class RelationColumnForSynchronization : RelationForSynchronizationBase
{
    public RelationColumnForSynchronization()
    {
    }

    /// <summary>
    /// Each base constructor in the chain copies its own properties first, then this one copies
    /// RelationName, both column names and OrdinalPosition.
    /// </summary>
    public RelationColumnForSynchronization(RelationColumnForSynchronization other) : base(other)
    {
        this.RelationName = other.RelationName;
        this.PkColumnName = other.PkColumnName;
        this.FkColumnName = other.FkColumnName;
        this.OrdinalPosition = other.OrdinalPosition;
    }

    public string RelationName { get; set; }
    public string PkColumnName { get; set; }
    public string FkColumnName { get; set; }
    public int? OrdinalPosition { get; set; }
    public string PkColumnPath { get; set; }
    public string FkColumnPath { get; set; }
}
