/*
 * Exposes a single read-only IsEnabled flag.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IEnabledable
    {
        bool IsEnabled { get; }
    }
}
