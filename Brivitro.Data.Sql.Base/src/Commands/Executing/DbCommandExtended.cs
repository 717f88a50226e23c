/*
 * Wraps a DbCommand so the provider's cancellation can be requested through the CommandExtended
 * base, logging either the failure or the cancellation.
 */
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Log.Execution;
using System;
using System.Data.Common;
using System.Diagnostics;

namespace Brivitro.Data.Sql.Base.Commands.Executing
{
	public class DbCommandExtended : CommandExtended
	{
		public DbCommand Command { get; protected set; }

		public DbCommandExtended(DbCommand command)
		{
			this.Command = command;
		}

		public override void Cancel()
		{
			try
			{
				this.Command.Cancel();
				// Set only after Cancel returns, so an exception leaves IsCancelled unchanged.
				this.IsCancelled = true;
			}
			catch (Exception e)
			{
				// The Stopwatch is never started, so no elapsed time is measured.
				ExecutionLog.WriteExecutionLog(new Stopwatch(), $"Canceling command failed.{Environment.NewLine}{e}");
			}

			if (this.IsCancelled)
			{
				ExecutionLog.WriteExecutionLog(new Stopwatch(), "Command canceled.");
			}
		}
	}
}
