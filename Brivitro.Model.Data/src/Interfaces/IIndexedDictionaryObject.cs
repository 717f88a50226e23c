/*
 * Pairs a required object id with the id of its database.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IIndexedDictionaryObject
    {
        int Id { get; }
        int DatabaseId { get; }
    }
}
