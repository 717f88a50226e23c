/*
 * Adds BaseName and BaseSchema strings to the id pair inherited from ObjectId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectNameSchemaId : ObjectId
{
    public string BaseName { get; set; }
    public string BaseSchema { get; set; }
}
