/*
 * Pairs a required object id with its type as text.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IObjectIdAndType
    {
        int ObjectId { get; }
        string ObjectType { get; }
    }
}
