/*
 * Exposes a single read-only Name string as an object's identification.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IBasicIdentification
    {
        string Name { get; }
    }
}
