/*
 * Adds a single Name string to the BaseId and UpdateId pair inherited from ObjectId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdName : ObjectId
{
    public string Name { get; set; }
}
