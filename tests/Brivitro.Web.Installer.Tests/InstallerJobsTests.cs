/*
 * Runs the installer's jobs end to end inside a TestHost. Most tests drive the pages through
 * InstallerRun, waiting for each page's control and acting through its view service as a user
 * would. They then check the outcome in IIS through ServerManager, in the API and UI config files
 * through ConfigFilesManager, and on disk. Install performs a full installation and returns its
 * port; the upgrade, uninstall and configure tests call it first so that a site exists, then start
 * a second run for their own job. The stop-revert test skips the pages and resolves one task from
 * a Ninject kernel.
 */
using System.IO;
using System.Linq;
using Brivitro.Settings.Cryptography;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.ChangeApiUrlInUIConfig;
using Brivitro.Web.Installer.Views.ChangeApiUrlInUIConfigSummary;
using Brivitro.Web.Installer.Views.ChooseConfigurationAction;
using Brivitro.Web.Installer.Views.ChooseStartAction;
using Brivitro.Web.Installer.Views.ConfigureDomain;
using Brivitro.Web.Installer.Views.CrashReportsConsent;
using Brivitro.Web.Installer.Views.InstallSummary;
using Brivitro.Web.Installer.Views.MissingFeatures;
using Brivitro.Web.Installer.Views.Policy;
using Brivitro.Web.Installer.Views.ResetRepositoryConnectionSummary;
using Brivitro.Web.Installer.Views.SelectExistingInstance;
using Brivitro.Web.Installer.Views.SelectInstance;
using Brivitro.Web.Installer.Views.SqlServerOnDemand;
using Brivitro.Web.Installer.Views.UninstallSummary;
using Brivitro.Web.Installer.Views.UpgradeSummary;
using Brivitro.Web.Installer.Views.UpgradeWarning;
using Microsoft.Dism;
using Microsoft.Web.Administration;
using Newtonsoft.Json.Linq;
using Ninject;
using Xunit;

namespace Brivitro.Web.Installer.Tests
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;

    /// <summary>The installer's jobs, each through the Installer with its tasks in MainForm's order, on the stand-in host.</summary>
    public class InstallerJobsTests
    {
        [Fact]
        public void Install_publishes_the_site_and_configures_api_and_ui()
        {
            using (var host = new TestHost())
            {
                var port = Install(host);

                var iis = new ServerManager();
                var site = iis.Sites[Settings.Default.AppName];
                // The binding comes from TryConnectAsync in Install: plain HTTP on all addresses,
                // the free port and host name localhost.
                Assert.Equal($"[http] *:{port}:localhost", site.Bindings[0].ToString());
                Assert.Equal(Settings.Default.ApplicationPoolName, site.ApplicationDefaults.ApplicationPoolName);
                Assert.Equal(ObjectState.Started, site.State);
                Assert.Equal(ObjectState.Started, iis.ApplicationPools[Settings.Default.ApplicationPoolName].State);
                // DISM is initialized before a session is opened and shut down after. The check
                // confirms that Install's missing-features step turned the IIS features on.
                DismApi.Initialize(DismLogLevel.LogErrors);
                Assert.True(IISFeatures.HasFeaturesInstalled(DismApi.OpenOnlineSession()));
                DismApi.Shutdown();
                // The applications live in the Applications folder under Brivitro Web in the host
                // root chosen in Install. The API is served at /api and the UI at the site root,
                // with index.html as the default document.
                var appsDir = Path.Combine(host.Root, "Brivitro Web", "Applications");
                Assert.Equal(Path.Combine(appsDir, "API"), site.Applications["/api"].VirtualDirectories["/"].PhysicalPath);
                Assert.Equal(Path.Combine(appsDir, "UI"), site.Applications["/"].VirtualDirectories["/"].PhysicalPath);
                Assert.Equal("index.html", iis.GetWebConfiguration(site.Name).GetSection("system.webServer/defaultDocument").GetCollection("files").Single()["value"]);

                var api = ConfigFilesManager.GetApiConfig();
                // A token key is generated at install, and the SAML client URL follows the bound
                // address. The connection string stays empty because Install skips the SQL Server
                // step.
                Assert.NotEqual(string.Empty, (string)api.SelectToken("JwtAuthentication.TokensKey"));
                Assert.Equal($"http://localhost:{port}", (string)api.SelectToken("Saml2Client.ClientUrl"));
                Assert.Equal(string.Empty, (string)api.SelectToken("DefaultConnection.ConnectionString"));
                var ui = ConfigFilesManager.GetUiConfig();
                Assert.Equal("/api/", ui["apiUrl"]);
                // yes reflects the consent given in Install.
                Assert.Equal("yes", ui["backgroundCrashReporting"]);
                // The version file holds the portal version being installed, and web.config names
                // the API executable.
                Assert.Equal(Settings.Default.WebPortalVersion, File.ReadAllText(Path.Combine(appsDir, "API", "version")));
                Assert.Contains("Brivitro.Api.exe", File.ReadAllText(Path.Combine(appsDir, "API", "web.config")));
                Assert.True(File.Exists(Path.Combine(appsDir, "installer.settings")));
            }
        }

        [Fact]
        public void Upgrade_backs_up_the_files_and_keeps_the_configuration()
        {
            using (var host = new TestHost())
            {
                Install(host);
                var installDir = Settings.Default.InstallationPath;
                var apiDir = Path.Combine(installDir, "Applications", "API");
                // An older version in the version file gives the upgrade something to replace. The
                // token key, an encrypted connection string and a custom apiUrl are set first so
                // the test can check that they survive.
                File.WriteAllText(Path.Combine(apiDir, "version"), "9.0.0");
                var tokensKey = (string)ConfigFilesManager.GetApiConfig().SelectToken("JwtAuthentication.TokensKey");
                ConfigFilesManager.SetApiConfig("ConnectionString", new SimpleAES().EncryptToString("Server=db;Database=repo"));
                ConfigFilesManager.SetUiConfig("apiUrl", "https://api.example.org/");

                var siteName = Settings.Default.AppName;

                using (var run = new InstallerRun())
                {
                    run.WaitFor<ChooseStartActionControl>().ViewService.Upgrade();
                    // The installed site is offered in the list of existing instances, and chosen there.
                    var instance = Assert.Single(run.ChooseListedInstance().Instances);
                    // The listed instance matches the site name and installation path taken from
                    // the settings.
                    Assert.Equal(siteName, instance.SiteName);
                    Assert.Equal(installDir, instance.PhysicalPath);
                    run.WaitFor<ShowUpgradeWarningControl>().ViewService.Accept();
                    // Every prerequisite is in place since the install: no missing-features page.
                    var summary = run.WaitFor<UpgradeSummaryControl>();
                    // The summary shows the version being installed, not the 9.0.0 planted above.
                    Assert.Equal(Settings.Default.WebPortalVersion, summary.ViewService.AppVersion);
                    summary.ViewService.Close();
                    Assert.True(run.Finish());
                }

                // Exactly one backup archive is written. Afterwards the version file is updated,
                // the earlier token key, decrypted connection string and apiUrl are unchanged, and
                // the pool runs again.
                Assert.Single(Directory.GetFiles(Path.Combine(installDir, "Backups"), "Brivitro-Web-backup-*.zip"));
                Assert.Equal(Settings.Default.WebPortalVersion, File.ReadAllText(Path.Combine(apiDir, "version")));
                var api = ConfigFilesManager.GetApiConfig();
                Assert.Equal(tokensKey, (string)api.SelectToken("JwtAuthentication.TokensKey"));
                Assert.Equal("Server=db;Database=repo", new SimpleAES().DecryptString((string)api.SelectToken("DefaultConnection.ConnectionString")));
                Assert.Equal("https://api.example.org/", ConfigFilesManager.GetUiConfig()["apiUrl"]);
                Assert.Equal(ObjectState.Started, new ServerManager().ApplicationPools[Settings.Default.ApplicationPoolName].State);
            }
        }

        [Fact]
        public void Uninstall_removes_site_pool_and_files()
        {
            using (var host = new TestHost())
            {
                Install(host);
                var installDir = Settings.Default.InstallationPath;

                using (var run = new InstallerRun())
                {
                    run.WaitFor<ChooseStartActionControl>().ViewService.Uninstall();
                    // The listed instance is chosen as in the upgrade; its return value is not
                    // needed here.
                    run.ChooseListedInstance();
                    run.WaitFor<UninstallSummaryControl>().ViewService.Close();
                    Assert.True(run.Finish());
                }

                var iis = new ServerManager();
                // Nothing of the installation is left: no site, no application pool and no
                // installation folder.
                Assert.Empty(iis.Sites);
                Assert.Empty(iis.ApplicationPools);
                Assert.False(Directory.Exists(installDir));
            }
        }

        [Fact]
        public void Configure_changes_the_api_url_in_the_ui_config()
        {
            using (var host = new TestHost())
            {
                Install(host);

                using (var run = new InstallerRun())
                {
                    run.WaitFor<ChooseStartActionControl>().ViewService.Configure();
                    run.ChooseListedInstance();
                    run.WaitFor<ChooseConfigurationActionControl>().ViewService.ChangeApiUrl();
                    var change = run.WaitFor<ChangeApiUrlInUIConfigControl>();
                    // The page starts with the apiUrl written at install.
                    Assert.Equal("/api/", change.ApiUrl);
                    // Save gives a non-null result for a relative value without a trailing slash.
                    // It gives null for the absolute URL, which is the value found in the UI
                    // config afterwards.
                    Assert.NotNull(change.ViewService.Save("api/no-slash"));
                    Assert.Null(change.ViewService.Save("https://portal.example.org/api/"));
                    run.WaitFor<ChangeApiUrlInUIConfigSummaryControl>().ViewService.Close();
                    Assert.True(run.Finish());
                }

                Assert.Equal("https://portal.example.org/api/", ConfigFilesManager.GetUiConfig()["apiUrl"]);
            }
        }

        [Fact]
        public void Configure_resets_the_repository_connection_and_restarts_the_pool()
        {
            using (var host = new TestHost())
            {
                Install(host);
                var installDir = Settings.Default.InstallationPath;
                // An encrypted connection string makes the site count as configured, which the
                // reset must undo.
                ConfigFilesManager.SetApiConfig("ConnectionString", new SimpleAES().EncryptToString("Server=db;Database=repo"));
                var site = new ServerManager().Sites[Settings.Default.AppName];
                Assert.True(site.IsConnectionConfigured());

                using (var run = new InstallerRun())
                {
                    run.WaitFor<ChooseStartActionControl>().ViewService.Configure();
                    // "Other folder...": the installed folder chosen by hand.
                    run.WaitFor<SelectExistingInstanceControl>().ViewService.ChooseOtherLocation();
                    InstallerRun.ChooseInstalledFolder(installDir);
                    // Reporting success on the instance page goes on with the folder picked by
                    // hand.
                    run.WaitFor<SelectInstanceControl>().ViewService.ReportSuccess();
                    run.WaitFor<ChooseConfigurationActionControl>().ViewService.ResetRepositoryConnection();
                    var summary = run.WaitFor<ResetRepositoryConnectionSummaryControl>();
                    // The summary's address is built from the UiAppPort setting.
                    Assert.Equal($"http://localhost:{Settings.Default.UiAppPort}", summary.ViewService.AppUrl);
                    summary.ViewService.Close();
                    Assert.True(run.Finish());
                }

                var iis = new ServerManager();
                // The reset empties the API connection string, so the site no longer counts as
                // configured, and the pool is running again afterwards.
                Assert.False(iis.Sites[Settings.Default.AppName].IsConnectionConfigured());
                Assert.Equal(string.Empty, (string)ConfigFilesManager.GetApiConfig().SelectToken("DefaultConnection.ConnectionString"));
                Assert.Equal(ObjectState.Started, iis.ApplicationPools[Settings.Default.ApplicationPoolName].State);
            }
        }

        [Fact]
        public void Reverting_the_server_stop_starts_the_stopped_pool_again()
        {
            using (var host = new TestHost())
            {
                Install(host);

                // As when a later task of an upgrade fails: the web server service still runs.
                using (var kernel = new StandardKernel(new InstallerModule()))
                {
                    // The stop task is resolved with its dependencies from the installer's Ninject
                    // module and run on its own, outside any Installer.
                    var stop = kernel.Get<Tasks.StopServerTask>();
                    var results = new InstallerTasksResultsContainer();
                    // Both calls are waited on synchronously with the same results container.
                    // Running stops the application pool, and reverting must start it again.
                    stop.RunAsync(results).GetAwaiter().GetResult();
                    Assert.Equal(ObjectState.Stopped, new ServerManager().ApplicationPools[Settings.Default.ApplicationPoolName].State);
                    stop.RevertAsync(results).GetAwaiter().GetResult();
                }

                Assert.Equal(ObjectState.Started, new ServerManager().ApplicationPools[Settings.Default.ApplicationPoolName].State);
            }
        }

        /// <summary>A user's install into a folder of the test host, served on a free local port.</summary>
        private static int Install(TestHost host)
        {
            // The port is taken before the run starts and is returned so callers can check
            // bindings and URLs against it.
            var port = InstallerRun.FreePort();
            using (var run = new InstallerRun())
            {
                run.WaitFor<ChooseStartActionControl>().ViewService.Install();
                // The installation goes into the host's root folder, where the install test looks
                // for the applications.
                InstallerRun.ChooseInstallFolder(host.Root);
                run.WaitFor<SelectInstanceControl>().ViewService.ReportSuccess();
                var policy = run.WaitFor<PolicyControl>();
                // The page shows first; its text comes with the view service's PolicyChanged event.
                System.Threading.SpinWait.SpinUntil(() => policy.PolicyText.Length > 0, System.TimeSpan.FromSeconds(10));
                Assert.Contains("privacy policy", policy.PolicyText);
                policy.ViewService.Accept();
                // Giving consent is what sets backgroundCrashReporting to yes in the UI config.
                run.WaitFor<CrashReportsConsentControl>().ViewService.GiveConsent();
                // The prepared host has the .NET 8 runtimes, URL Rewrite and their modules but not the IIS features:
                // "Continue installation" turns those on, and the hosting bundle and URL Rewrite steps find theirs installed.
                run.WaitFor<MissingFeaturesControlNew>().ViewService.DownloadAndInstall();
                // Skipping SQL Server leaves the API connection string empty.
                run.WaitFor<SqlServerOnDemandControl>().ViewService.SkipInstallation();
                // Waited on synchronously; localhost and the free port become the site binding and
                // the app URL.
                run.WaitFor<ConfigureDomainControl>().ViewService.TryConnectAsync("localhost", port).GetAwaiter().GetResult();
                var summary = run.WaitFor<InstallSummaryControl>();
                // The summary's address must match the port that was bound.
                Assert.Equal($"http://localhost:{port}", summary.ViewService.AppUrl);
                summary.ViewService.Close();
                Assert.True(run.Finish());
            }
            return port;
        }
    }
}
