/*
 * Exposes a class and a type, both as read-only strings.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IClassType
    {
        string Class { get; }
        string Type { get; }
    }
}
