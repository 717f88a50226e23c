/*
 * Describes a relation found during synchronization, with its name, description and update and
 * delete rules on top of the shared table data.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class RelationForSynchronization : RelationForSynchronizationBase
{
    public readonly string ObjectType = "RELATION";

    public RelationForSynchronization()
    {
    }

    /// <summary>
    /// The base chain copies table ids, database, schema and table names first, then this copies
    /// name, description and both rules.
    /// </summary>
    public RelationForSynchronization(RelationForSynchronization other) : base(other)
    {
        this.Name = other.Name;
        this.Description = other.Description;
        this.UpdateRule = other.UpdateRule;
        this.DeleteRule = other.DeleteRule;
    }

    public string Name { get; set; }
    public string Description { get; set; }
    public string UpdateRule { get; set; }
    public string DeleteRule { get; set; }
}
