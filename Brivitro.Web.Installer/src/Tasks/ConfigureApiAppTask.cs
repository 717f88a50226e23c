/*
 * Writes the API application's configuration values while a progress screen is shown. RunAsync
 * starts the worker and also waits out a fixed delay from the settings, so the progress screen
 * stays up for at least that long. The worker creates new token values for install-type start
 * actions, builds a SQL Server connection string from the on-demand SQL install result, encrypts
 * it and writes it with the client URL through ConfigFilesManager. The connection string is empty
 * when the SQL task did not run or did not succeed.
 */
using Brivitro.Settings.Cryptography;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Microsoft.Data.SqlClient;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class ConfigureApiAppTask : BaseTask
{
    public MainFormService MainFormService { get; }
    public ProgressControl ProgressControl { get; }
    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;

    public ConfigureApiAppTask(MainFormService mainFormService, ProgressControl progressControl)
    {
        MainFormService = mainFormService;
        ProgressControl = progressControl;
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        return [ActionType.Install];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // No revert work: the values written to the API config stay in place.
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // RunWorkerAsync does all its work synchronously and returns a completed task, so the
        // delay below starts only after the work is done and the total time is the work plus the
        // full delay.
        var worker = RunWorkerAsync(tasksResults);
        await Task.WhenAll(worker, Task.Delay(Properties.Settings.Default.BlinkingEffectDelay));
        // Awaiting the finished worker again yields its result and rethrows any exception it
        // raised.
        return await worker;
    }

    private Task<InstallerTaskResult> RunWorkerAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        MainFormService.SwitchControl(ProgressControl);
        ProgressControl.ViewService.SetTitle("Configuring API...");
        // Null is passed, so the progress view has no message to show during this step.
        ProgressControl.ViewService.ReportUnmeasurable(null);

        var startActionModel = tasksResults.Get(typeof(ChooseStartActionTask)).Model as ChooseStartActionTask.Model;
        // Only for install-type start actions are TokensKey, ValidIssuer and ValidAudience
        // replaced with new random GUIDs; other start actions keep the values already in the
        // config.
        if (startActionModel.Action is ActionType.Install or ActionType.OnlineInstall or ActionType.OfflineInstall)
        {
            ConfigFilesManager.SetApiConfig("TokensKey", Guid.NewGuid().ToString());
            ConfigFilesManager.SetApiConfig("ValidIssuer", Guid.NewGuid().ToString());
            ConfigFilesManager.SetApiConfig("ValidAudience", Guid.NewGuid().ToString());
        }
        var connectionString = GetConnectionString(tasksResults);
        // The string is encrypted first; when it is empty the encrypted form is thrown away below
        // and an empty value is stored instead.
        var cn = new SimpleAES().EncryptToString(connectionString);
        if (string.IsNullOrEmpty(connectionString))
        {
            cn = string.Empty;
        }
        ConfigFilesManager.SetApiConfig("ConnectionString", cn);
        ConfigFilesManager.SetApiConfig("ClientUrl", Tools.Helpers.GetAppUrl());
        return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success));
    }

    private static string GetConnectionString(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // An empty string means no database connection; the same holds when the SQL task ran but
        // did not succeed.
        if (!tasksResults.Has(typeof(InstallSqlServerOnDemandTask)))
        {
            return string.Empty;
        }

        var sqlServerResult = tasksResults.Get(typeof(InstallSqlServerOnDemandTask));

        if (sqlServerResult.Status != InstallerTaskResult.StatusCode.Success)
        {
            return string.Empty;
        }

        var installSqlModel = sqlServerResult.Model as InstallSqlServerOnDemandTask.Model;
        return new SqlConnectionStringBuilder
        {
            DataSource = $"localhost\\{installSqlModel.ServerName}",
            TrustServerCertificate = true,
            UserID = Properties.Settings.Default.DbApplicationUser,
            Password = installSqlModel.DbUserPassword,
            InitialCatalog = Properties.Settings.Default.DbRepositoryName
        }.ConnectionString;
    }

    /// <summary>
    /// Replaces the value of each "key": "value" pair in the JSON text, matching the key without
    /// regard to case. The captured value runs to the last quote on its line, so the pattern
    /// expects one key per line. Backslashes and quotes in the new value are escaped first, so
    /// C:\a"b is written as C:\\a\"b and the JSON stays valid.
    /// </summary>
    public static void Configure(ref string json, string key, string value)
    {
        var regex = new Regex("\"" + key + "\": \"([^\r\n]*)\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        var sanitizedValue = value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        json = regex.Replace(json, m => $"\"{key}\": \"{sanitizedValue}\"");
    }
}
