using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.SelectExistingInstance;
using Microsoft.Web.Administration;
using Ninject;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Brivitro.Web.Installer.Tests
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;

    /// <summary>
    /// A temporary stand-in host (IIS, DISM and service state in a temp folder) and installation folder, prepared by
    /// stubs/HostingBundle/prepare-host.sh (the .NET 8 runtimes, URL Rewrite and their IIS modules); the installer's
    /// settings are set back to their defaults.
    /// </summary>
    public sealed class TestHost : IDisposable
    {
        static TestHost()
        {
            // No message loop runs in the tests: the tasks' awaits must not be sent to a Windows Forms one.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public TestHost()
        {
            Root = Path.Combine(Path.GetTempPath(), "brivitro-installer-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("BRIVITRO_STANDIN_DIR", Path.Combine(Root, "host"));
            var script = Path.Combine(Path.GetDirectoryName(typeof(TestHost).Assembly.Location), "prepare-host.sh");
            using (var prepare = Process.Start(new ProcessStartInfo("bash", $"\"{script}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            }))
            {
                var output = prepare.StandardOutput.ReadToEnd() + prepare.StandardError.ReadToEnd();
                prepare.WaitForExit();
                if (prepare.ExitCode != 0)
                {
                    throw new InvalidOperationException("prepare-host.sh failed: " + output);
                }
            }
            foreach (System.Configuration.SettingsProperty property in Settings.Default.Properties)
            {
                var value = property.DefaultValue?.ToString();
                var type = Settings.Default[property.Name].GetType();
                Settings.Default[property.Name] = type == typeof(string) ? value : Convert.ChangeType(value, type);
            }
        }

        public string Root { get; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BRIVITRO_STANDIN_DIR", null);
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// Runs the Installer that MainFormService builds (the real tasks in MainForm's order) on a worker, and lets a test
    /// act as the user on the page each task shows.
    /// </summary>
    public sealed class InstallerRun : IDisposable
    {
        private readonly StandardKernel kernel;
        private readonly Task<bool> run;

        static InstallerRun()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public InstallerRun()
        {
            kernel = new StandardKernel(new InstallerModule());
            Service = kernel.Get<MainFormService>();
            Installer = Service.BuildInstaller();
            Installer.FatalError += (s, e) => Errors.Add(e.ToString());
            Installer.TaskFailed += (s, task) => Errors.Add(task.GetType().Name + " failed: "
                + (Installer.TasksResults.Get(task.GetType()).Model as Interfaces.DataModels.InstallerTaskFailModel)?.Message);
            run = Task.Run(() => Installer.RunAsync());
        }

        public MainFormService Service { get; }

        public Installer Installer { get; }

        /// <summary>The fatal errors and failed tasks the run reported.</summary>
        public System.Collections.Generic.List<string> Errors { get; } = new System.Collections.Generic.List<string>();

        /// <summary>Waits until the running task shows a page of type T.</summary>
        public T WaitFor<T>() where T : Control
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                if (Service.CurrentControl is T control)
                {
                    return control;
                }
                if (run.IsCompleted)
                {
                    throw new InvalidOperationException($"The run ended ({run.Status}) before {typeof(T).Name} was shown. {string.Join(Environment.NewLine, Errors)}");
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException($"{typeof(T).Name} was not shown; the page is {Service.CurrentControl?.GetType().Name}.");
        }

        /// <summary>Chooses the first instance of the list of existing instances, as its page's Next does; returns the page.</summary>
        public SelectExistingInstanceControl ChooseListedInstance()
        {
            var page = WaitFor<SelectExistingInstanceControl>();
            Xunit.Assert.True(page.ViewService.Select(page.ChosenActionType, page.SelectedInstance));
            return page;
        }

        public bool Finish()
        {
            if (!run.Wait(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException($"The run did not end; the page is {Service.CurrentControl?.GetType().Name}.");
            }
            return run.Result;
        }

        public void Dispose() => kernel.Dispose();

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>What the folder choice (SelectInstanceControlService.SelectCustom) sets for an install into a folder.</summary>
        public static void ChooseInstallFolder(string chosenDir)
        {
            Settings.Default.InstallationPath = Path.Combine(chosenDir, Settings.Default.AppDataDir);
            Settings.Default.IsDefaultPathUsed = false;
            Settings.Default.AppName = "Tests (" + Path.GetRandomFileName().Replace(".", "") + ")";
            Settings.Default.ApplicationPoolName = "TestsPool (" + Path.GetRandomFileName().Replace(".", "") + ")";
        }

        /// <summary>What the folder choice sets for an instance installed in a folder: its path and its site's settings.</summary>
        public static void ChooseInstalledFolder(string installationDir)
        {
            Settings.Default.InstallationPath = installationDir;
            Settings.Default.IsDefaultPathUsed = false;
            var site = new Services.ServerSitesManager(new ServerManager()).GetSiteFromPhysicalPath(installationDir);
            Services.ServerSitesManager.SetAppSettingsFromSite(site);
        }
    }
}
