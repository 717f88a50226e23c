/*
 * Shows the splash view for a fixed 1200 milliseconds and then reports Success; it changes
 * nothing, so RevertAsync does no work.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Splash;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    class SplashScreenTask : BaseTask
    {
        public override Cancellable IsCancellable => Cancellable.WithoutReverting;

        public SplashScreenTask(MainFormService mainFormService, SplashControl splashControl)
        {
            this.MainFormService = mainFormService;
            this.SplashControl = splashControl;
        }

        public MainFormService MainFormService { get; }
        public SplashControl SplashControl { get; }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return null;
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            MainFormService.SwitchControl(this.SplashControl);
            // This is a fixed wait with no cancellation token, so this task cannot cut the splash
            // short.
            await Task.Delay(1200);
            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
        }
    }
}
