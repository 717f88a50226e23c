/*
 * Defines a progress callback that gets the optional current step, total step count and message,
 * and returns CancelArgs so the receiver can ask for cancellation.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Delegates;

public class ProgressSupport
{
    public class CancelArgs
    {
        public bool Cancel { get; set; }
        public CancelArgs(bool cancel)
        {
            this.Cancel = cancel;
        }
    }

    public delegate CancelArgs UpdateProgress(long? step, long? stepsCount, string stepMessage);

}
