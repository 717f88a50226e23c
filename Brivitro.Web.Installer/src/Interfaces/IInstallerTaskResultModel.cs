namespace Brivitro.Web.Installer.Interfaces;

/// <summary>The data a task hands on to later tasks in its result.</summary>
public interface IInstallerTaskResultModel
{
}

/// <summary>The result data of a task that chooses the action later tasks run for.</summary>
public interface IInstallerChooseTaskResultModel : IInstallerTaskResultModel
{
    IInstallerTask.ActionType Action { get; }
}
