using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Tasks;
using Ninject;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.Main;

/// <summary>
/// Builds the Installer with its tasks in the order they run, and lets the tasks put their page in the main window.
/// </summary>
public class MainFormService
{
    /// <summary>
    /// The tasks in the order they run. Each task runs only for the actions it names (see RunOnlyWhenActionIn);
    /// the order follows what each task reads from those before it: the start action, the chosen instance or path,
    /// the configuration action, then the checks, the server and file steps, and the summaries.
    /// </summary>
    public static readonly Type[] TaskOrder =
    {
        typeof(SplashScreenTask),
        typeof(ChooseStartActionTask),
        typeof(SelectExistingInstanceTask),
        typeof(SelectInstancePathTask),
        typeof(ChooseConfigurationActionTask),
        typeof(ChangeApiUrlInUIConfigTask),
        typeof(ChangeApiUrlInUIConfigSummaryTask),
        typeof(ShowCustomWarningTask),
        typeof(AcceptPolicyTask),
        typeof(AskCrashReportsConsentTask),
        typeof(VerifyFeaturesTask),
        typeof(EnableIISFeatureTask),
        typeof(InstallHostingBundleTask),
        typeof(InstallUrlRewriteModuleTask),
        typeof(InstallSqlServerOnDemandTask),
        typeof(ConfigureDomainTask),
        typeof(StopServerTask),
        typeof(CreateBackupTask),
        typeof(PushAppConfigTask),
        typeof(ExtractAppTask),
        typeof(PopAppConfigTask),
        typeof(PublishAppTask),
        typeof(ConfigureApiAppTask),
        typeof(ConfigureUiAppTask),
        typeof(UninstallAppTask),
        typeof(StartServerTask),
        typeof(StartServerSitesTask),
        typeof(InstallSummaryTask),
        typeof(UpgradeSummaryTask),
        typeof(UninstallSummaryTask),
        typeof(ResetRepositoryConnectionSummaryTask),
    };

    private readonly IKernel kernel;

    public MainFormService(IKernel kernel)
    {
        this.kernel = kernel;
    }

    public Installer Installer { get; private set; }

    /// <summary>Raised when a task shows its page; the main window puts it in place.</summary>
    public event EventHandler<Control> ControlSwitched;

    public Control CurrentControl { get; private set; }

    /// <summary>
    /// Creates the Installer and its tasks. The tasks take this service in their constructors, so they are made
    /// here, after the service itself exists.
    /// </summary>
    public Installer BuildInstaller()
    {
        Installer = kernel.Get<Installer>();
        foreach (var taskType in TaskOrder)
        {
            Installer.AddTask((IInstallerTask)kernel.Get(taskType));
        }
        return Installer;
    }

    public void SwitchControl(Control control)
    {
        CurrentControl = control;
        ControlSwitched?.Invoke(this, control);
    }
}
