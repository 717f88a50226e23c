using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using System;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Views.ChooseConfigurationAction;

/// <summary>The page where the user picks what to configure in the chosen instance.</summary>
public class ChooseConfigurationActionControl : InstallerStepControl
{
    public ChooseConfigurationActionControl(ChooseConfigurationActionControlService viewService)
    {
        ViewService = viewService;
        Title = "What do you want to configure?";
        AddText("Reset the repository connection: the portal forgets its repository database and asks for it again on the next sign-in.");
        AddText("Change the API address: the address the portal's web pages use to reach its API.");
        AddButton("Change API address", (s, e) => ViewService.ChangeApiUrl());
        AddButton("Reset repository connection", (s, e) => ViewService.ResetRepositoryConnection());
        AddButton("Back", (s, e) => ViewService.Back());
    }

    public ChooseConfigurationActionControlService ViewService { get; }
}

public class ChooseConfigurationActionControlService
{
    public event EventHandler<(ActionType, InstallerTaskResult.StatusCode)> ConfigurationAction;

    /// <summary>
    /// Clears the API's connection string in the instance's appsettings.json; the server is stopped and started
    /// after it, so the API starts without a repository.
    /// </summary>
    public void ResetRepositoryConnection()
    {
        ConfigFilesManager.SetApiConfig(ConfigFilesManager.API_CONFIG_CONNECTION_STRING_KEY, string.Empty);
        ConfigurationAction?.Invoke(this, (ActionType.ClearConnectionStringInApiConfig, InstallerTaskResult.StatusCode.Success));
    }

    public void ChangeApiUrl()
    {
        ConfigurationAction?.Invoke(this, (ActionType.ChangeApiUrlInUIConfig, InstallerTaskResult.StatusCode.Success));
    }

    public void Back()
    {
        ConfigurationAction?.Invoke(this, (ActionType.None, InstallerTaskResult.StatusCode.Back));
    }
}
