/*
 * Internal contract for objects that expose a read-only enabled flag.
 */
namespace ValbeRio.Tools.Interfaces
{
    interface IEnabledable
    {
        bool IsEnabled { get; }
    }
}
