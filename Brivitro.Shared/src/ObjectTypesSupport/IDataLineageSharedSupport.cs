/*
 * Exposes one read-only flag, CanBeDataLineageProcessor, for implementers to report.
 */
namespace Brivitro.Shared.ObjectTypesSupport
{
    public interface IDataLineageSharedSupport
    {
        bool CanBeDataLineageProcessor { get; }
    }
}
