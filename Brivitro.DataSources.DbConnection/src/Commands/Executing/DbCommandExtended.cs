/*
 * Wraps a DbCommand so cancelling it follows the CommandExtended contract and writes the outcome
 * to the execution log.
 */
namespace Brivitro.DataSources.DbConnection.Commands.Executing
{
    using System;
    using System.Data.Common;
    using Brivitro.DataSources.Base.Commands.Executing;

    public class DbCommandExtended : CommandExtended
    {
        public DbCommand Command { get; protected set; }

        public DbCommandExtended(DbCommand command)
        {
            Command = command;
        }

        public override void Cancel()
        {
            // IsCancelled is set only after Command.Cancel returns; if it throws, the error is
            // logged and swallowed and the flag keeps its earlier value. Both log calls get a new,
            // unstarted Stopwatch, so no elapsed time is recorded.
            try
            {
                Command.Cancel();
                IsCancelled = true;
            }
            catch (Exception exc)
            {
                Brivitro.Log.Execution.ExecutionLog.WriteExecutionLog(new System.Diagnostics.Stopwatch(), $"Canceling command failed.{Environment.NewLine}{exc}");
            }
            if (IsCancelled)
            {
                Brivitro.Log.Execution.ExecutionLog.WriteExecutionLog(new System.Diagnostics.Stopwatch(), "Command canceled.");
            }
        }
    }
}
