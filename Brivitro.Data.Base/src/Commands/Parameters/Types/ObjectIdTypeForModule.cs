/*
 * Adds an optional module id, a SucceedObjectsIds string and a type string to the ObjectId pair.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdTypeForModule : ObjectId
{
    public int? ModuleId { get; set; }
    public string SucceedObjectsIds { get; set; }
    public string Type { get; set; }
}
