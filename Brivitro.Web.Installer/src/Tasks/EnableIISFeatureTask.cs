/*
 * Enables the IIS Windows features the installer needs through DISM during an online install or
 * upgrade, showing progress on the shared progress screen. RunAsync initializes DISM and opens an
 * online session, and it skips the step if every required feature is already installed. Otherwise
 * it notes whether any feature was present, installs the missing ones on a worker thread and, on a
 * first-time IIS install, removes the Default Web Site. An inner finally closes the session and
 * the outer one shuts DISM down. Failures become either a Fail result with a restart message or a
 * FeatureInstallationFailed result after a message box.
 */
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Microsoft.Dism;
using System.Reflection;

namespace Brivitro.Web.Installer.Tasks;

class EnableIISFeatureTask : BaseTask, IInstallFeatureTask
{

    public MainFormService MainFormService { get; }
    public ProgressControl ProgressControl { get; }
    public ServerSitesManager ServerSitesManager { get; }

    public EnableIISFeatureTask(
        MainFormService mainFormService,
        ProgressControl progressControl,
        ServerSitesManager serverSitesManager)
    {
        this.MainFormService = mainFormService;
        this.ProgressControl = progressControl;
        this.ServerSitesManager = serverSitesManager;
    }

    public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
    {
        return [
            IInstallerTask.ActionType.OnlineInstall,
            IInstallerTask.ActionType.OnlineUpgrade
            ];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        DismSession? session = null;

        try
        {
            MainFormService.SwitchControl(ProgressControl);
            ProgressControl.ViewService.SetTitle("Installing Microsoft IIS (web server)...");

            DismApi.Initialize(DismLogLevel.LogErrors);
            session = DismApi.OpenOnlineSession();

            try
            {
                ProgressControl.ViewService.ReportUnmeasurable("Collecting installed Microsoft IIS (web server) features");

                // The DISM queries run via Task.Run so the awaiting caller is not blocked, and
                // they all share the one session opened above.
                if (await Task.Run(() => IISFeatures.HasFeaturesInstalled(session)))
                {
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
                }

                bool iisWasInstalledBefore = false;

                // This is captured before installing, because afterwards every required feature
                // would count as installed.
                iisWasInstalledBefore = await Task.Run(() => IISFeatures.HasAnyFeatureInstalled(session));

                // Progress<T> posts each report to the synchronization context that is current
                // where it is built, so the view is updated there and not on the Task.Run thread.
                Progress<InstallationProgress> progress = new((e) =>
                    {
                        ProgressControl.ViewService.Report(e.Percentage, e.Status);
                    });

                await Task.Run(() => IISFeatures.InstallFeatures(session, progress));

                // need to remove default web site and site configuration
                if (!iisWasInstalledBefore)
                {
                    try
                    {
                        ServerSitesManager.Remove("Default Web Site");
                    }
                    catch (ServerSiteNotExistsException ex)
                    {
                        LoggerTool.LogException(ex, MethodBase.GetCurrentMethod()!.Name);
                    }
                }

                return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod()!.Name);
                // The exception is rethrown after logging so the outer handlers choose the result,
                // after the finally below has closed the session.
                throw;
            }
            finally
            {
                try
                {
                    DismApi.CloseSession(session);
                }
                catch
                {
                    // do not worry on closing session
                }
            }
        }
        catch (DismRebootRequiredException ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod()!.Name);
            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Fail, new InstallerTaskFailModel(
                message: "Some changes to Microsoft IIS (web server) which requires system restart has been applied, but system has not been restarted till now. Please restart system and retry installation. You must perform this operation manually, we recommend to do this during off-peak hours.",
                exception: ex));
        }
        catch (Exception ex) when (this is IInstallFeatureTask task)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod()!.Name);
            task.ShowInstallationFailMessage(ex);
            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FeatureInstallationFailed);
        }
        finally
        {
            DismApi.Shutdown();
        }
    }
}
