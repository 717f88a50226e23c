/*
 * Runs an installer file silently to install, repair or uninstall, and returns the process exit
 * code. Each public method runs on the thread pool and first starts the file itself with the
 * /install, /repair or /uninstall switch. Only if that throws, for instance when the file can't be
 * started as an executable, is the error logged and the same file passed to msiexec instead. A
 * nonzero exit code from the first attempt is returned as it is and doesn't trigger the fallback.
 * Parameters given by the caller replace the defaults and are reused unchanged by the msiexec
 * fallback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.Web.Installer.Tools;

namespace Brivitro.Web.Installer.Services
{
    internal class ExeInstallService
    {
        /// <summary>
        /// Task.Run keeps starting and waiting off the calling thread; the returned task completes
        /// with the exit code of whichever attempt finished.
        /// </summary>
        public Task<int> InstallInNewThreadAsync(string pathToExecutable, string[] parameters = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    return await InstallAsExeAsync(pathToExecutable, parameters);
                }
                catch(Exception e)
                {
                    LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name, "Next step: InstallAsMsi");
                    return await InstallAsMsiAsync(pathToExecutable, parameters);
                }
            });
        }

        public Task<int> RepairInNewThreadAsync(string pathToExecutable, string[] parameters = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    return await RepairAsExeAsync(pathToExecutable, parameters);
                }
                catch (Exception e)
                {
                    LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name, "Next step: RepairAsMsi");
                    // RepairAsMsiAsync carries out an MSI repair as an uninstall followed by an
                    // install.
                    return await RepairAsMsiAsync(pathToExecutable, parameters);
                }
            });
        }

        public Task<int> UninstallInNewThreadAsync(string pathToExecutable, string[] parameters = null)
        {
            return Task.Run(async () =>
            {
                try
                {
                    return await UninstallAsExeAsync(pathToExecutable, parameters);
                }
                catch (Exception e)
                {
                    LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name, "Next step: UninstallAsMsiAsync");
                    return await UninstallAsMsiAsync(pathToExecutable, parameters);
                }
            });
        }

        /// <summary>
        /// The defaults apply only when parameters is null; an empty array passes no switches at
        /// all.
        /// </summary>
        private static async Task<int> UninstallAsExeAsync(string pathToExecutable, string[] parameters)
        {
            if(parameters == null)
                parameters = new string[] { "/uninstall", "/quiet", "/norestart" };
            using(var process = new Process()) {
                process.StartInfo.FileName = pathToExecutable;
                // The working directory is the installer's own folder, so relative paths it opens
                // resolve next to it.
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExecutable);
                // Elements are joined with single spaces and not quoted, so an element containing
                // spaces becomes several arguments unless it carries its own quotes.
                process.StartInfo.Arguments = string.Join(" ", parameters);
                // With UseShellExecute false the file is started directly as a process rather than
                // through the shell.
                process.StartInfo.UseShellExecute = false;
                process.Start();
                await process.WaitForExitAsync();
                return process.ExitCode;
            }
        }

        private static async Task<int> InstallAsExeAsync(string pathToExecutable, string[] parameters)
        {
            if(parameters == null)
                parameters = new string[] { "/install", "/quiet", "/norestart" };
            using(var process = new Process()) {
                process.StartInfo.FileName = pathToExecutable;
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExecutable);
                process.StartInfo.Arguments = string.Join(" ", parameters);
                process.StartInfo.UseShellExecute = false;
                process.Start();
                await process.WaitForExitAsync();
                return process.ExitCode;
            }
        }

        private static async Task<int> RepairAsExeAsync(string pathToExecutable, string[] parameters)
        {
            if (parameters == null)
                parameters = new string[] { "/repair", "/quiet", "/norestart" };
            using (var process = new Process())
            {
                process.StartInfo.FileName = pathToExecutable;
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExecutable);
                process.StartInfo.Arguments = string.Join(" ", parameters);
                process.StartInfo.UseShellExecute = false;
                process.Start();
                await process.WaitForExitAsync();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Installs the package with msiexec /i and quotes the path so spaces in it survive. The
        /// defaults have no action switch because /i already supplies one.
        /// </summary>
        private static async Task<int> InstallAsMsiAsync(string pathToExecutable, string[] parameters)
        {
            if(parameters == null)
                parameters = new string[] { "/quiet", "/norestart" };
            using(var process = new Process()) {
                process.StartInfo.FileName = "msiexec";
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExecutable);
                process.StartInfo.Arguments = @"/i """ + pathToExecutable + @""" " + string.Join(" ", parameters);
                process.StartInfo.UseShellExecute = false;
                process.Start();
                await process.WaitForExitAsync();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Works like InstallAsMsiAsync but with /uninstall in front of the quoted package path.
        /// </summary>
        private static async Task<int> UninstallAsMsiAsync(string pathToExecutable, string[] parameters)
        {
            if (parameters == null)
                parameters = new string[] { "/quiet", "/norestart" };
            using (var process = new Process())
            {
                process.StartInfo.FileName = "msiexec";
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExecutable);
                process.StartInfo.Arguments = @"/uninstall """ + pathToExecutable + @""" " + string.Join(" ", parameters);
                process.StartInfo.UseShellExecute = false;
                process.Start();
                await process.WaitForExitAsync();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Uninstalls, and only when that exits with 0 installs again with the same parameters. Any
        /// other uninstall exit code is returned at once and nothing is reinstalled.
        /// </summary>
        private static async Task<int> RepairAsMsiAsync(string pathToExecutable, string[] parameters)
        {
            var uninstall = await UninstallAsMsiAsync(pathToExecutable, parameters);
            if(uninstall != 0)
                return uninstall;

            return await InstallAsMsiAsync(pathToExecutable, parameters);
        }
    }
}
