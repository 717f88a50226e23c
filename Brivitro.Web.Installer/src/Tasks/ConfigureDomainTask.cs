/*
 * Shows the domain-configuration screen as an install step and keeps the task waiting until that
 * screen reports a result. RunAsync subscribes three handlers on the view service, switches to the
 * domain control and awaits canContinue. The probing events swap between the progress control and
 * the domain control. The Configured event stores the status code, marks the task as configured
 * and releases the wait. RevertAsync clears this shared state so that a later RunAsync waits
 * afresh.
 */
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.ConfigureDomain;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using DevExpress.XtraEditors;
using Microsoft.VisualStudio.Threading;
using Microsoft.Web.Administration;

namespace Brivitro.Web.Installer.Tasks;

class ConfigureDomainTask : BaseTask
{
    public override Installer.Cancellable IsCancellable { get; } = Installer.Cancellable.WithReverting;
    public MainFormService MainFormService { get; }
    public ConfigureDomainControl ConfigureDomainControl { get; }
    public ProgressControl ProgressControl { get; }

    /// <summary>
    /// Only OnConfigured signals this event. A Set with no waiter stays pending, so the next
    /// WaitAsync completes at once, which is why RevertAsync replaces it with a fresh, unsignalled
    /// instance.
    /// </summary>
    AsyncAutoResetEvent canContinue = new(false);
    /// <summary>
    /// Null until Configured fires; RunAsync turns a null into Fail.
    /// </summary>
    InstallerTaskResult.StatusCode? statusCode;
    /// <summary>
    /// Once set, OnProbingEnded stops switching back to the domain control, so a probe that ends
    /// after configuration does not reopen the form.
    /// </summary>
    bool isConfigured = false;

    public ConfigureDomainTask(
        ServerManager serverManager,
        MainFormService mainFormService, ConfigureDomainControl configureDomainControl,
        ProgressControl progressControl)
    {
        this.MainFormService = mainFormService;
        this.ConfigureDomainControl = configureDomainControl;
        this.ProgressControl = progressControl;

        // The server manager is handed to the domain control's view service at construction,
        // before RunAsync ever shows that control.
        this.ConfigureDomainControl.ViewService.ServerManager = serverManager;
    }

    public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
    {
        return [
            IInstallerTask.ActionType.Install
        ];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        statusCode = null;
        isConfigured = false;

        // reset type of progress that can handle multiple awaits
        canContinue = new(false);

        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // Handlers stay subscribed after a run, so earlier subscriptions are removed first to keep
        // a single one of each on the view service.
        ConfigureDomainControl.ViewService.ProbingStarted -= OnProbingStarted;
        ConfigureDomainControl.ViewService.ProbingEnded -= OnProbingEnded;
        ConfigureDomainControl.ViewService.Configured -= OnConfigured;
        ConfigureDomainControl.ViewService.ProbingStarted += OnProbingStarted;
        ConfigureDomainControl.ViewService.ProbingEnded += OnProbingEnded;
        ConfigureDomainControl.ViewService.Configured += OnConfigured;

        MainFormService.SwitchControl(ConfigureDomainControl);
        ConfigureDomainControl.FocusAfterNavigation();

        //wait for leaving this task via Configured event and then return chosen status code to continue flow (next task)
        await canContinue.WaitAsync();
        return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail);
    }

    private void OnProbingStarted(object? sender, EventArgs e)
    {
        // During probing, the domain form is replaced by a progress screen with no percentage;
        // OnProbingEnded brings the form back.
        MainFormService.SwitchControl(ProgressControl);
        ProgressControl.ViewService.SetTitle("Testing endpoints...");
        ProgressControl.ViewService.ReportUnmeasurable();
    }

    private void OnProbingEnded(object? sender, EventArgs e)
    {
        if (!isConfigured)
        {
            MainFormService.SwitchControl(ConfigureDomainControl);
        }
    }

    private void OnConfigured(object? sender, InstallerTaskResult.StatusCode e)
    {
        statusCode = e;
        isConfigured = true;
        canContinue.Set();
    }
}
