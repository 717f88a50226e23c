/*
 * Common base for installer steps. It defaults to not cancellable and leaves the action filter,
 * run and revert logic to each subclass.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal abstract class BaseTask : IInstallerTask
{
    public virtual Installer.Cancellable IsCancellable => Installer.Cancellable.No;

    /// <summary>
    /// Packs an error into result data under the fixed keys "message" and "exception", so readers
    /// of the result can look up both by name.
    /// </summary>
    protected static IReadOnlyDictionary<string, object> ToExceptionResultData(string message, Exception exception)
    {
        return new Dictionary<string, object>()
        {
            { "message", message },
            { "exception", exception }
        };
    }

    public abstract ActionType[] RunOnlyWhenActionIn();
    public abstract Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults);
    public abstract Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults);
}
