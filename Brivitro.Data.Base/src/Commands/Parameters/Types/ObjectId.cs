/*
 * Holds the BaseId and UpdateId pair that many parameter types inherit; the one-argument
 * constructor leaves UpdateId at 0.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectId
{
    public int BaseId { get; set; }
    public int UpdateId { get; set; }

    public ObjectId()
    {
    }

    public ObjectId(int baseId)
    {
        BaseId = baseId;
    }
}
