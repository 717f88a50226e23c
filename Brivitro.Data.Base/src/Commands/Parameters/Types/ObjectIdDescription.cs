/*
 * Adds Description and DescriptionPlain strings to the id pair inherited from ObjectId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdDescription : ObjectId
{
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
}
