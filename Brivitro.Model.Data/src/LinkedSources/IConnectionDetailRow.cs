/*
 * Holds a settable property-value pair with read-only flags for emptiness and errors.
 */
namespace Brivitro.Model.Data.LinkedSources
{
    public interface IConnectionDetailRow
    {
        string Property { get; set; }
        string Value { get; set; }
        bool IsEmpty { get; }
        bool HasErrors { get; }
    }
}
