/*
 * Contract for commands that can be stopped through a single Cancel method.
 */
namespace Brivitro.DataSources.Base.Commands.Executing
{
    public interface ICommandExtended
    {
        void Cancel();
    }
}
