/*
 * Drives the Installer with small scripted tasks and checks its control flow. Tasks run in the
 * order they were added; a Back result or a cancellation reverts tasks in reverse order; a Fail
 * result reverts the earlier tasks and raises TaskFailed; and RunOnlyWhenActionIn keeps a task
 * from running unless its action was chosen. Tasks write their runs, and mostly their reverts, to
 * a shared log, so the log's order is the order of calls. Results are stored per task type in an
 * InstallerTasksResultsContainer that the tests read afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tasks;
using Brivitro.Web.Installer.Views.ChooseStartAction;
using Brivitro.Web.Installer.Views.Main;
using Xunit;
using static Brivitro.Web.Installer.Interfaces.DataModels.InstallerTaskResult;

namespace Brivitro.Web.Installer.Tests
{
    /// <summary>The Installer's rules: Back returns to the last task that really ran, Fail reverts what ran, and a task runs only for its actions.</summary>
    public class InstallerEngineTests
    {
        public InstallerEngineTests()
        {
            // No message loop runs in the tests: the tasks' awaits must not be sent to a Windows Forms one.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        [Fact]
        public async Task Back_reverts_and_returns_to_the_last_task_that_ran()
        {
            var log = new List<string>();
            // first always succeeds, skipped always skips, and third goes Back once and then
            // succeeds.
            var first = new FirstTask("first", log, StatusCode.Success);
            var skipped = new SecondTask("skipped", log, StatusCode.Skip);
            var third = new ThirdTask("third", log, StatusCode.Back, StatusCode.Success);
            var installer = new Installer(new InstallerTasksResultsContainer());
            installer.AddTask(first);
            installer.AddTask(skipped);
            installer.AddTask(third);

            Assert.True(await installer.RunAsync());

            // Back from third reverts through skipped to first, reverting skipped too although it
            // only skipped, and the run restarts at first. Third's second run succeeds, so
            // RunAsync returns true.
            Assert.Equal(new[]
            {
                "run first", "run skipped", "run third",
                "revert third", "revert skipped", "revert first",
                "run first", "run skipped", "run third"
            }, log);
        }

        [Fact]
        public async Task Fail_reverts_the_tasks_that_ran_and_reports_the_failed_task()
        {
            var log = new List<string>();
            var first = new FirstTask("first", log, StatusCode.Success);
            var second = new SecondTask("second", log, StatusCode.Success);
            // failing fails on its first run, so never is not reached.
            var failing = new ThirdTask("failing", log, StatusCode.Fail);
            var never = new FourthTask("never", log, StatusCode.Success);
            var installer = new Installer(new InstallerTasksResultsContainer());
            foreach (var task in new IInstallerTask[] { first, second, failing, never })
            {
                installer.AddTask(task);
            }
            IInstallerTask reported = null;
            // The handler keeps the task that the installer reports as failed.
            installer.TaskFailed += (s, task) => reported = task;

            Assert.False(await installer.RunAsync());

            Assert.Same(failing, reported);
            // The failing task itself is not reverted; only the two tasks that ran before it are,
            // newest first.
            Assert.Equal(new[] { "run first", "run second", "run failing", "revert second", "revert first" }, log);
            // The fail model stored under ThirdTask carries the task's given name as its message.
            Assert.Equal("failing", (installer.TasksResults.Get(typeof(ThirdTask)).Model as InstallerTaskFailModel)?.Message);
        }

        [Fact]
        public async Task A_task_runs_only_for_the_chosen_action()
        {
            var log = new List<string>();
            // ChooseStartActionTask waits for the user's choice on this control. The run is
            // therefore started first, Install is called, and only then is the run awaited.
            var chooseControl = new ChooseStartActionControl(new ChooseStartActionControlService());
            var chooseTask = new ChooseStartActionTask(new MainFormService(null), chooseControl);
            var installer = new Installer(new InstallerTasksResultsContainer());
            installer.AddTask(chooseTask);
            installer.AddTask(new UpgradeOnlyTask(log));
            installer.AddTask(new InstallOnlyTask(log));

            var run = installer.RunAsync();
            chooseControl.ViewService.Install();
            Assert.True(await run);

            Assert.Equal(new[] { "run install-only" }, log);
            // The upgrade-only task did not run and its stored status is Skip; the install-only
            // task ran and succeeded.
            Assert.Equal(StatusCode.Skip, installer.TasksResults.Get(typeof(UpgradeOnlyTask)).Status);
            Assert.Equal(StatusCode.Success, installer.TasksResults.Get(typeof(InstallOnlyTask)).Status);
        }

        [Fact]
        public async Task Cancelling_the_last_task_reverts_the_tasks_that_ran()
        {
            var log = new List<string>();
            // The waiting task never finishes by itself, so only Cancel ends it.
            var waiting = new WaitingTask(log, Installer.Cancellable.WithReverting);
            var installer = new Installer(new InstallerTasksResultsContainer());
            installer.AddTask(new FirstTask("first", log, StatusCode.Success));
            installer.AddTask(waiting);

            var run = installer.RunAsync();
            // Awaiting Started makes Cancel arrive while the task is running, not before it
            // starts.
            await waiting.Started.Task;
            installer.Cancel();

            Assert.True(await run);
            // WithReverting reverts the cancelled task and the ones before it, newest first, and
            // RunAsync still returns true.
            Assert.Equal(new[] { "run first", "run waiting", "revert waiting", "revert first" }, log);
        }

        [Fact]
        public async Task Cancelling_a_task_without_reverting_keeps_what_ran_whatever_the_next_task_is()
        {
            var log = new List<string>();
            var waiting = new WaitingTask(log, Installer.Cancellable.WithoutReverting);
            var installer = new Installer(new InstallerTasksResultsContainer());
            installer.AddTask(new FirstTask("first", log, StatusCode.Success));
            installer.AddTask(waiting);
            installer.AddTask(new ThirdTask("never", log, StatusCode.Success));

            var run = installer.RunAsync();
            await waiting.Started.Task;
            installer.Cancel();

            Assert.True(await run);
            // WithoutReverting reverts nothing and the next task never runs, yet RunAsync returns
            // true.
            Assert.Equal(new[] { "run first", "run waiting" }, log);
        }

        /// <summary>A cancellable task that runs until the installer is cancelled.</summary>
        private class WaitingTask(List<string> log, Installer.Cancellable cancellable) : BaseTask
        {
            /// <summary>
            /// Completed inside RunAsync so that a test can await the moment the task is running.
            /// </summary>
            public TaskCompletionSource<bool> Started { get; } = new TaskCompletionSource<bool>();
            public override Installer.Cancellable IsCancellable => cancellable;
            /// <summary>
            /// Returns null; with it, these tasks run in installers where no start action is
            /// chosen.
            /// </summary>
            public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => null;
            public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
            {
                log.Add("revert waiting");
                return Task.CompletedTask;
            }
            public override Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
            {
                log.Add("run waiting");
                Started.SetResult(true);
                // A TaskCompletionSource that nobody completes gives a task that never finishes.
                return new TaskCompletionSource<InstallerTaskResult>().Task;
            }
        }

        /// <summary>A task that returns the given statuses one run after another and records its runs and reverts.</summary>
        private abstract class ScriptedTask : BaseTask
        {
            private readonly string name;
            private readonly List<string> log;
            /// <summary>
            /// Statuses still to be returned; the last one stays in the queue.
            /// </summary>
            private readonly Queue<StatusCode> statuses;

            protected ScriptedTask(string name, List<string> log, params StatusCode[] statuses)
            {
                this.name = name;
                this.log = log;
                this.statuses = new Queue<StatusCode>(statuses);
            }

            public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => null;

            public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
            {
                log.Add("revert " + name);
                return Task.CompletedTask;
            }

            public override Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
            {
                log.Add("run " + name);
                // Dequeues while more than one status remains, then keeps returning the last. For
                // example, (Back, Success) gives Back, then Success on the second run and on every
                // run after.
                var status = statuses.Count > 1 ? statuses.Dequeue() : statuses.Peek();
                // A Fail result carries an InstallerTaskFailModel holding the task's name, which
                // the fail test reads back as its message.
                return Task.FromResult(status == StatusCode.Fail ? Get(status, new InstallerTaskFailModel(name)) : Get(status));
            }
        }

        // Results are kept by task type, so each task of a run has a type of its own.
        private class FirstTask(string name, List<string> log, params StatusCode[] statuses) : ScriptedTask(name, log, statuses);
        private class SecondTask(string name, List<string> log, params StatusCode[] statuses) : ScriptedTask(name, log, statuses);
        private class ThirdTask(string name, List<string> log, params StatusCode[] statuses) : ScriptedTask(name, log, statuses);
        private class FourthTask(string name, List<string> log, params StatusCode[] statuses) : ScriptedTask(name, log, statuses);

        private class UpgradeOnlyTask(List<string> log) : BaseTask
        {
            /// <summary>
            /// Limited to the Upgrade action, so when Install is chosen it gets a Skip result
            /// without running.
            /// </summary>
            public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => [IInstallerTask.ActionType.Upgrade];
            public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults) => Task.CompletedTask;
            public override Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
            {
                log.Add("run upgrade-only");
                return Task.FromResult(Get(StatusCode.Success));
            }
        }

        private class InstallOnlyTask(List<string> log) : BaseTask
        {
            /// <summary>
            /// Limited to the Install action, which is the action chosen in
            /// A_task_runs_only_for_the_chosen_action.
            /// </summary>
            public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => [IInstallerTask.ActionType.Install];
            public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults) => Task.CompletedTask;
            public override Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
            {
                log.Add("run install-only");
                return Task.FromResult(Get(StatusCode.Success));
            }
        }
    }
}
