namespace Brivitro.Web.Installer.Views.Progress.Events;

/// <summary>A progress report: Progress from 0 to 100, or null for work that cannot be measured.</summary>
public class ProgressChangedEvent
{
    public int? Progress { get; set; }

    public string Status { get; set; }
}
