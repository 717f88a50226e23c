/*
 * Runs an ordered list of installer tasks one after another. All tasks share one results container
 * that each of them reads and writes, and a stack records the tasks that have run so their work
 * can be undone newest first. Callers add tasks with AddTask and then await RunAsync, and Cancel
 * may be called while RunAsync is awaiting a task. Each task's result status steers the loop: Back
 * steps to the previous task that did not skip, FeatureInstallationFailed steps back to the
 * feature verification task, and Fail reverts everything and stops. Tasks that declare an action
 * filter are run or skipped depending on the action chosen by the start-action task.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tasks;
using Brivitro.Web.Installer.Tools;
using Microsoft.VisualStudio.Threading;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Brivitro.Web.Installer
{
    public class Installer
    {
        /// <summary>
        /// Decides whether Cancel can interrupt a task and whether cancelling undoes the tasks
        /// already executed.
        /// </summary>
        public enum Cancellable
        {
            /// <summary>
            /// The task is awaited to its end, so a Cancel only takes effect when the next task
            /// starts.
            /// </summary>
            No,
            /// <summary>
            /// The task's run races the cancel signal, and a cancel reverts the executed tasks.
            /// </summary>
            WithReverting,
            /// <summary>
            /// The task races the cancel signal like WithReverting, but a cancel stops without
            /// reverting anything.
            /// </summary>
            WithoutReverting
        }

        /// <summary>
        /// Shared by every task's RunAsync and RevertAsync. Results are stored, read and removed by
        /// the task's runtime type, not by the task instance.
        /// </summary>
        public IInstallerTasksResultsContainer TasksResults { get; }
        /// <summary>
        /// Raised after the executed tasks have been reverted, with the task whose result was Fail.
        /// </summary>
        public event EventHandler<IInstallerTask> TaskFailed;
        /// <summary>
        /// Raised for any exception that escapes RunAsync's loop and for any exception thrown while
        /// reverting.
        /// </summary>
        public event EventHandler<Exception> FatalError;

        /// <summary>
        /// Set while a task is being run or skipped, and reset to null after it returns.
        /// </summary>
        public IInstallerTask CurrentTask { get; private set; }
        private readonly IList<IInstallerTask> tasks;
        /// <summary>
        /// Holds every task whose non-Fail result was stored, including skipped and cancelled ones,
        /// in execution order. Popping gives the newest task first, both for reverting and for
        /// stepping back.
        /// </summary>
        private readonly Stack<IInstallerTask> executionStack;
        /// <summary>
        /// Set by Cancel and cleared at the start of each RunAsync. It is checked before each task
        /// starts.
        /// </summary>
        private bool isCancelled;
        /// <summary>
        /// A new event is created for each cancellable task, so Cancel signals only the task
        /// currently racing against it.
        /// </summary>
        private AsyncAutoResetEvent cancellationToken;

        public Installer(IInstallerTasksResultsContainer tasksResultsContainer)
        {
            tasks = new List<IInstallerTask>();
            executionStack = new Stack<IInstallerTask>();
            TasksResults = tasksResultsContainer;
        }

        public void AddTask(IInstallerTask task)
        {
            tasks.Add(task);
        }

        /// <summary>
        /// Execute installation process
        /// </summary>
        /// <returns>Is installation Success or Fail</returns>
        public async Task<bool> RunAsync()
        {
            // A cancel also ends with true, after any reverting. Only a Fail result or an
            // exception gives false.
            try
            {
                isCancelled = false;
                // Records the task that Cancel interrupted. Its Cancellable setting, not that of
                // the task where the cancel is noticed, decides whether to revert.
                IInstallerTask cancelledTask = null;
                // The Back and FeatureInstallationFailed branches move i backwards, so this is not
                // a simple forward pass.
                for (int i = 0; i < tasks.Count; i++)
                {
                    var task = tasks[i];
                    InstallerTaskResult result;
                    try
                    {
                        CurrentTask = task;
                        result = await RunOrSkipTaskAsync(task);
                        CurrentTask = null;
                    }
                    catch (TaskCanceledException ex)
                    {
                        LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);

                        // RunOrSkipTaskAsync throws this at the start of the task after a cancel.
                        // If Cancel came during a non-cancellable task, cancelledTask is null, so
                        // the task about to start decides.
                        if ((cancelledTask ?? task).IsCancellable != Cancellable.WithoutReverting)
                        {
                            await BeginRevertingProcessAsync();
                        }

                        return true;
                    }

                    if (result?.Status == InstallerTaskResult.StatusCode.Back)
                    {
                        // The current task was never pushed, so it is reverted on its own before
                        // the stack is walked.
                        await task.RevertAsync(TasksResults);

                        InstallerTaskResult previousTaskResult;
                        // Skipped tasks are on the stack too, so popping continues past them to
                        // the last task that really ran. Example: A ran, B skipped, C returns
                        // Back. C is reverted, B is popped and i becomes 0; B's status is Skip, so
                        // A is popped and i becomes -1, and the loop's increment resumes at A.
                        do
                        {
                            var previousTask = executionStack.Pop();
                            previousTaskResult = TasksResults.Get(previousTask.GetType());
                            await previousTask.RevertAsync(TasksResults);
                            TasksResults.Remove(previousTask.GetType());
                            i = tasks.IndexOf(previousTask)-1;
                        } while (previousTaskResult.Status == InstallerTaskResult.StatusCode.Skip);
                    }
                    else if (result?.Status == InstallerTaskResult.StatusCode.FeatureInstallationFailed)
                    {
                        await task.RevertAsync(TasksResults);
                        
                        IInstallerTask previousTask;
                        // Unwinds every task run since the feature verification task, including
                        // that task itself, reverting each one and dropping its result.
                        do
                        {
                            previousTask = executionStack.Pop();
                            TasksResults.Get(previousTask.GetType());
                            await previousTask.RevertAsync(TasksResults);
                            TasksResults.Remove(previousTask.GetType());
                            
                        } while (!(previousTask is VerifyFeaturesTask));
                        
                        // Sets i one before the verification task so the loop reruns it, and the
                        // flag tells that task it is a rerun after a failed feature installation.
                        i = tasks.IndexOf(previousTask) - 1;
                        (previousTask as VerifyFeaturesTask).TaskRunAfterFeatureInstallationFailed = true;
                    }
                    else
                    {
                        // The result is stored before the Fail check, so a failed task's result
                        // stays in the container. The failed task is never pushed, so
                        // BeginRevertingProcessAsync does not revert it.
                        StoreTaskResult(task, result);

                        if (result.Status == InstallerTaskResult.StatusCode.Fail)
                        {
                            await BeginRevertingProcessAsync();
                            TaskFailed?.Invoke(this, task);
                            return false;
                        }

                        RegisterAsExecuted(task);
                        // A FailSkip while the flag is set means the task lost the race against
                        // Cancel. It has already been pushed, so reverting undoes it too, and the
                        // next iteration throws TaskCanceledException.
                        if (isCancelled && result.Status == InstallerTaskResult.StatusCode.FailSkip)
                        {
                            cancelledTask = task;
                        }
                        result = null;
                    }
                }

                // A cancel of the last task has no following task to raise it, so it is handled here.
                if (cancelledTask != null && cancelledTask.IsCancellable != Cancellable.WithoutReverting)
                {
                    await BeginRevertingProcessAsync();
                }
            }
            catch (Exception ex)
            {
                // Reached by the start-action checks in RunOrSkipTaskAsync, by exceptions from
                // tasks and by exceptions from the stepping-back branches. Nothing is reverted on
                // this path.
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
                FatalError?.Invoke(this, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the flag that is read before the next task, and signals the event that a
        /// cancellable task is racing against.
        /// </summary>
        public void Cancel()
        {
            isCancelled = true;
            cancellationToken.Set();
        }

        /// <summary>
        /// Execute or skip task attached to installation process
        /// </summary>
        /// <param name="task">Asserted task from installation process</param>
        /// <returns>Is task execution Success or Fail</returns>
        private async Task<InstallerTaskResult> RunOrSkipTaskAsync(IInstallerTask task)
        {
            if (isCancelled)
            {
                var exception = new TaskCanceledException();
                LoggerTool.LogException(exception, MethodBase.GetCurrentMethod().Name);
                throw exception;
            }

            IInstallerTask.ActionType[] runOnlyWhenActionIn = task.RunOnlyWhenActionIn();
            // A null filter means the task runs for every action. Otherwise the start-action task
            // must already have a Success result.
            if (runOnlyWhenActionIn != null)
            {
                var chooseTaskType = typeof(ChooseStartActionTask);
                if (TasksResults.Has(chooseTaskType))
                {
                    if (TasksResults.Get(chooseTaskType).Status != InstallerTaskResult.StatusCode.Success)
                    {
                        // These exceptions reach RunAsync's outer catch, which raises FatalError
                        // and ends the run with false.
                        var exception =
                            new Exception(
                                "Fatal error during choosing action, the start selection task was not completed successfully.");
                        LoggerTool.LogException(exception, MethodBase.GetCurrentMethod().Name);
                        throw exception;
                    }
                }
                else
                {
                    var exception =
                        new Exception(
                            "Fatal error during choosing action, the start selection task was not completed.");
                    LoggerTool.LogException(exception, MethodBase.GetCurrentMethod().Name);
                    throw exception;
                }

                //Declaration of other types of tasks to find a matching item,
                //which allows to execute a task with a different action than the root while keeping it clean code.  
                bool isMatchingReferenceTasks = false;
                bool refereceInstallationConditionMet = false;
                Type referenceInstallationTask = null;

                #region ChooseStartActionTask when action 'Install' check does VerifyFeaturesTask exist in the tasks

                // Each region below applies only when no earlier region matched. Each names a
                // reference task whose result model carries a more specific action than the start
                // choice.
                if (!isMatchingReferenceTasks)
                {
                    if (runOnlyWhenActionIn.Contains(IInstallerTask.ActionType.OnlineInstall) ||
                        runOnlyWhenActionIn.Contains(IInstallerTask.ActionType.OfflineInstall))
                    {
                        referenceInstallationTask = typeof(VerifyFeaturesTask);
                        // Example: the filter holds OnlineInstall, the start action is Install,
                        // and VerifyFeaturesTask stored a model with action OnlineInstall. This is
                        // true and OnlineInstall is in the filter, so the task runs even though
                        // Install is not listed.
                        isMatchingReferenceTasks =
                            TasksResults.Has(chooseTaskType) &&
                            TasksResults.Get(chooseTaskType)?.Status == InstallerTaskResult.StatusCode.Success &&
                            (TasksResults.Get(chooseTaskType).Model as IInstallerChooseTaskResultModel)?.Action ==
                            IInstallerTask.ActionType.Install &&
                            TasksResults.Has(referenceInstallationTask);
                    }
                }

                #endregion

                #region ChooseStartActionTask when action 'Upgrade' check does VerifyFeaturesTask exist in the tasks

                if (!isMatchingReferenceTasks)
                {
                    if (runOnlyWhenActionIn.Contains(IInstallerTask.ActionType.OnlineUpgrade) ||
                        runOnlyWhenActionIn.Contains(IInstallerTask.ActionType.RecheckFeatures))
                    {
                        referenceInstallationTask = typeof(VerifyFeaturesTask);
                        // Unlike the other regions, this also requires the verification result's
                        // model to have the choice-model type.
                        isMatchingReferenceTasks =
                            TasksResults.Has(chooseTaskType) &&
                            TasksResults.Get(chooseTaskType)?.Status == InstallerTaskResult.StatusCode.Success &&
                            (TasksResults.Get(chooseTaskType).Model as IInstallerChooseTaskResultModel)?.Action ==
                            IInstallerTask.ActionType.Upgrade &&
                            TasksResults.Has(referenceInstallationTask) &&
                            TasksResults.Get(referenceInstallationTask)?.Model is IInstallerChooseTaskResultModel;
                    }
                }

                #endregion

                #region ChooseStartActionTask when action 'Configure' check does ChooseConfigurationActionTask exist in the tasks

                if (!isMatchingReferenceTasks)
                {
                    if (runOnlyWhenActionIn.Contains(IInstallerTask.ActionType.ClearConnectionStringInApiConfig) ||
                        runOnlyWhenActionIn.Contains(IInstallerTask.ActionType.ChangeApiUrlInUIConfig))
                    {
                        referenceInstallationTask = typeof(ChooseConfigurationActionTask);
                        isMatchingReferenceTasks =
                            TasksResults.Has(chooseTaskType) &&
                            TasksResults.Get(chooseTaskType)?.Status == InstallerTaskResult.StatusCode.Success &&
                            (TasksResults.Get(chooseTaskType).Model as IInstallerChooseTaskResultModel)?.Action ==
                            IInstallerTask.ActionType.Configure &&
                            TasksResults.Has(referenceInstallationTask);
                    }
                }

                #endregion

                // A reference model that is not the choice model gives ActionType.None, which
                // meets the condition only if the filter lists None.
                if (isMatchingReferenceTasks)
                {
                    var refereceResult =
                        TasksResults.Get(referenceInstallationTask).Model as IInstallerChooseTaskResultModel;

                    refereceInstallationConditionMet =
                        runOnlyWhenActionIn.Contains(refereceResult?.Action ?? IInstallerTask.ActionType.None);
                }

                bool objectNotExistOrInvalidType = referenceInstallationTask == null || !refereceInstallationConditionMet;
                IInstallerTask.ActionType action = (TasksResults.Get(chooseTaskType).Model as IInstallerChooseTaskResultModel).Action;
                // The task is skipped only when neither the start action nor the reference task's
                // action is in the filter.
                if (!runOnlyWhenActionIn.Contains(action) && objectNotExistOrInvalidType)
                {
                    Log.Information(task?.GetType()?.Name + ": SKIPPED");
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
                }
            }

            if (task.IsCancellable != Cancellable.No)
            {
                cancellationToken = new AsyncAutoResetEvent();
                // The wait starts before the task runs, so a signal from Cancel during the run
                // completes it.
                var cancellationTask = cancellationToken.WaitAsync();
                Log.Information(task?.GetType()?.Name + ": STARTED");
                var operation = task.RunAsync(TasksResults);
                await Task.WhenAny(cancellationTask, operation);

                // Cancel won the race here, so the task's operation is not awaited and any later
                // result from it is never used.
                if (operation.IsCompleted == false)
                {
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FailSkip);
                }

                Log.Information(task?.GetType()?.Name + ": COMPLETED");
                return await operation;
            }

            Log.Information(task?.GetType()?.Name + ": STARTED");
            var installerTaskResult = await task.RunAsync(TasksResults);
            Log.Information(task?.GetType()?.Name + ": COMPLETED");
            return installerTaskResult;
        }

        /// <summary>
        /// Reverts the executed tasks newest first. A revert that throws stops the unwinding and
        /// leaves the rest on the stack. It raises FatalError without rethrowing, so callers still
        /// go on to their own events and return values.
        /// </summary>
        private async Task BeginRevertingProcessAsync()
        {
            try
            {
                while (executionStack.Count > 0)
                {
                    await executionStack.Pop().RevertAsync(TasksResults);
                }
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
                FatalError?.Invoke(this, ex);
            }
        }

        private void RegisterAsExecuted(IInstallerTask task)
        {
            executionStack.Push(task);
        }

        private void StoreTaskResult(IInstallerTask task, InstallerTaskResult result)
        {
            TasksResults.Set(task.GetType(), result);
        }
    }
}
