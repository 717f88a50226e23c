/*
 * Describes a unique or primary key constraint found during synchronization, tagged with object
 * type "KEY".
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class UniqueConstraintForSynchronization : BaseWithCustomFieldsForSynchronization
{
    public readonly string ObjectType = "KEY";
    public string Name { get; set; }
    public bool IsPrimaryKey { get; set; }
    public string Description { get; set; }
    public bool IsDisabled { get; set; }
}
