using Brivitro.Web.Installer.Interfaces.DataModels;
using System;

namespace Brivitro.Web.Installer.Interfaces;

/// <summary>The results of the tasks that ran, by task type, as the tasks see them.</summary>
public interface IInstallerTasksResultsContainerReadOnly
{
    /// <summary>Throws TaskNotRanException when the task has no result.</summary>
    InstallerTaskResult Get(Type type);

    bool Has(Type type);
}

/// <summary>The results of the tasks that ran, as the Installer keeps them.</summary>
public interface IInstallerTasksResultsContainer : IInstallerTasksResultsContainerReadOnly
{
    /// <summary>Throws TaskAlreadyRanException when the task already has a result.</summary>
    void Set(Type type, InstallerTaskResult result);

    void Remove(Type type);
}
