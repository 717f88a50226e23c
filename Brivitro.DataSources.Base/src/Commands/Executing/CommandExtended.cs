/*
 * Abstract base for cancellable commands, pairing an abstract Cancel with a settable IsCancelled
 * flag that starts false.
 */
namespace Brivitro.DataSources.Base.Commands.Executing
{
    public abstract class CommandExtended : ICommandExtended
    {
        public abstract void Cancel();

        public bool IsCancelled { get; set; } = false;
    }
}
