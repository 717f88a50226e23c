namespace Brivitro.Web.Installer.Interfaces.DataModels;

/// <summary>The outcome of a task: its status and the data it hands on.</summary>
public class InstallerTaskResult
{
    /// <summary>
    /// Success and Skip go on to the next task, FailSkip goes on after a failure that does not stop the run, Back
    /// returns to the previous task that ran, Fail reverts everything and ends the run, FeatureInstallationFailed
    /// returns to the feature check.
    /// </summary>
    public enum StatusCode
    {
        Success,
        Fail,
        FailSkip,
        Skip,
        Back,
        FeatureInstallationFailed
    }

    private InstallerTaskResult(StatusCode status, IInstallerTaskResultModel model)
    {
        Status = status;
        Model = model;
    }

    public StatusCode Status { get; }

    public IInstallerTaskResultModel Model { get; }

    public static InstallerTaskResult Get(StatusCode status, IInstallerTaskResultModel model = null)
    {
        return new InstallerTaskResult(status, model);
    }

    public static InstallerTaskResult Get<T>(StatusCode status, T model) where T : IInstallerTaskResultModel
    {
        return new InstallerTaskResult(status, model);
    }
}
