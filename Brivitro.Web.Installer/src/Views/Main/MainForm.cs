/*
 * Runs the installer inside this window. When the window is shown, it builds the Installer through
 * MainFormService and waits for the run to finish. It reports failed tasks and fatal errors in the
 * error window, then closes itself. Each task's page reaches the window through the service's
 * ControlSwitched event, which replaces the single control inside the host panel.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using DevExpress.XtraEditors;
using Serilog;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.Main;

/// <summary>
/// The installer's window: shows the page of the running task and runs the Installer once it is shown. A failed task
/// or a fatal error is reported in the error window; the window closes when the run ends.
/// </summary>
public class MainForm : XtraForm
{
    private readonly Panel host;
    private readonly ErrorsHandler errorsHandler;

    public MainForm(MainFormService mainFormService, ErrorsHandler errorsHandler)
    {
        MainFormService = mainFormService;
        this.errorsHandler = errorsHandler;
        Text = "Brivitro Portal installer";
        ClientSize = new Size(760, 520);
        MinimumSize = new Size(640, 480);
        StartPosition = FormStartPosition.CenterScreen;
        host = new Panel { Dock = DockStyle.Fill };
        Controls.Add(host);
        MainFormService.ControlSwitched += OnControlSwitched;
    }

    public MainFormService MainFormService { get; }

    protected override async void OnShown(EventArgs e)
    {
        base.OnShown(e);
        try
        {
            // BuildInstaller also stores the Installer on MainFormService, and OnTaskFailed reads
            // its results from there.
            var installer = MainFormService.BuildInstaller();
            installer.TaskFailed += OnTaskFailed;
            installer.FatalError += OnFatalError;
            await installer.RunAsync();
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, nameof(OnShown));
            await errorsHandler.ShowFatalErrorAsync(ex);
        }
        // Reached after a normal end and after a shown fatal error alike, so the window closes
        // once the run stops either way.
        Close();
    }

    private async void OnTaskFailed(object sender, IInstallerTask task)
    {
        var result = MainFormService.Installer.TasksResults.Get(task.GetType());
        Log.Error(task.GetType().Name + ": FAILED");
        // A fail model carries the message meant for the user; any other result is reported as a
        // generic fatal error that names the task.
        if (result.Model is Interfaces.DataModels.InstallerTaskFailModel)
        {
            await errorsHandler.ShowTaskErrorAsync(result);
        }
        else
        {
            await errorsHandler.ShowFatalErrorAsync(new Exception($"The installation step {task.GetType().Name} has failed."));
        }
    }

    private async void OnFatalError(object sender, Exception e)
    {
        await errorsHandler.ShowFatalErrorAsync(e);
    }

    private void OnControlSwitched(object sender, Control control)
    {
        // Tasks may switch pages from a worker thread, so the call is posted to the UI thread and
        // this call returns at once.
        if (InvokeRequired)
        {
            BeginInvoke(new Action(() => OnControlSwitched(sender, control)));
            return;
        }
        // Skips the work when the requested page is already the only one shown.
        if (host.Controls.Count == 1 && host.Controls[0] == control)
        {
            return;
        }
        host.SuspendLayout();
        host.Controls.Clear();
        // A null control leaves the host empty.
        if (control != null)
        {
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
        }
        host.ResumeLayout();
    }
}
