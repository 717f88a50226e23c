using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Views.CartoonProgress;
using Brivitro.Web.Installer.Views.Progress.Events;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.Progress;

/// <summary>The page shown while a task works: a title, a progress bar (or a marquee when the work cannot be measured) and a status line.</summary>
public class ProgressControl : InstallerStepControl
{
    private readonly ProgressBar progressBar;
    private readonly Label statusLabel;

    public ProgressControl(ProgressControlService viewService)
    {
        ViewService = viewService;
        progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 22, Minimum = 0, Maximum = 100 };
        statusLabel = new Label { Dock = DockStyle.Top, Height = 40 };
        Body.Controls.Add(statusLabel);
        Body.Controls.Add(progressBar);
        ViewService.TitleChanged += (s, title) => OnUiThread(() => Title = title ?? string.Empty);
        ViewService.PercentageChanged += (s, e) => OnUiThread(() => Show(e));
    }

    public ProgressControlService ViewService { get; }

    public int? Progress => progressBar.Style == ProgressBarStyle.Marquee ? (int?)null : progressBar.Value;

    public string Status => statusLabel.Text;

    private void Show(ProgressChangedEvent e)
    {
        progressBar.Style = e.Progress is null ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
        progressBar.Value = Math.Max(0, Math.Min(100, e.Progress ?? 0));
        statusLabel.Text = e.Status ?? string.Empty;
    }

    private void OnUiThread(Action action)
    {
        if (IsHandleCreated && InvokeRequired)
        {
            BeginInvoke(action);
        }
        else
        {
            action();
        }
    }
}

/// <summary>What the tasks tell the progress page: a title and the progress of the work (as for the cartoon page).</summary>
public class ProgressControlService : CartoonProgressControlService
{
}
