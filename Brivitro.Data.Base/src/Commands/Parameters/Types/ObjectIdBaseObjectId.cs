namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// Adds a second Id next to BaseId and UpdateId inherited from ObjectId.
/// </summary>
public class ObjectIdBaseObjectId : ObjectId
{
    /// <summary>
    /// Object ID which should be used as base to get object list when needed, e.g. include columns form related tables in synchronization
    /// (from objects synchronized objects are taken, not from object list from DBMSs)
    /// </summary>
    public int Id { get; set; }
}
