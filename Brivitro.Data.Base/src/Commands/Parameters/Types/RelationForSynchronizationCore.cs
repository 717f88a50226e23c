/*
 * Root of the synchronization relation types; holds the optional PK and FK table ids and adds
 * custom fields through its base.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class RelationForSynchronizationCore : BaseWithCustomFields
{
    public RelationForSynchronizationCore()
    {
    }

    /// <summary>
    /// Copies only the two table ids; each derived copy constructor copies its own properties.
    /// </summary>
    public RelationForSynchronizationCore(RelationForSynchronizationCore other)
    {
        this.PkTableId = other.PkTableId;
        this.FkTableId = other.FkTableId;
    }

    public int? PkTableId { get; set; }
    public int? FkTableId { get; set; }
}
