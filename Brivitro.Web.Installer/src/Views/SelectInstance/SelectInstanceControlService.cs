/*
 * SelectInstanceControlService backs the instance-selection step. It settles on either the default
 * or a user-chosen installation folder, checks that choice against the requested action, and
 * writes the result into Settings.Default. Outcomes are raised through Configured by Back and
 * ReportSuccess. Every failure shows a message box and returns false. For actions other than
 * Install, ServerManager must be set first, because the IIS site lookups are built on it.
 */
using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using DevExpress.XtraEditors;
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.SelectInstance
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    public class SelectInstanceControlService
    {
        public ServerManager ServerManager { get; set; }

        public event EventHandler<InstallerTaskResult.StatusCode> Configured;

        public bool UseDefault(IInstallerTask.ActionType actionType)
        {
            // Only Install skips the IIS lookup; the other actions need an existing default site.
            if (actionType != IInstallerTask.ActionType.Install)
            {
                Site defaultSite = null;

                // Any exception from the lookup is swallowed and treated like a missing site.
                try
                {
                    ServerSitesManager ssm = new(ServerManager);
                    defaultSite = ssm.GetDefaultSite();
                }
                catch
                {
                }

                if (defaultSite == null)
                {
                    XtraMessageBox.Show("Could not find a Web site configured in IIS for the default instance.", "No Web site", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ServerSitesManager.SetAppSettingsFromSite(defaultSite);
            }

            // This is reached for Install, and for the other actions only after their site
            // settings were copied.
            PathInstallationTool.SetDefaultPath();
            return true;
        }

        public void Back()
        {
            // Configured is invoked without a null check, so a handler must be attached before
            // Back or ReportSuccess is called.
            Configured(this, InstallerTaskResult.StatusCode.Back);
        }

        public void ReportSuccess()
        {
            Configured(this, InstallerTaskResult.StatusCode.Success);
        }

        public bool SelectCustom(IInstallerTask.ActionType chosenActionType)
        {
            string chosenDir = string.Empty;
            string installationDir = string.Empty;

            using (var fbd = new FolderBrowserDialog())
            {
                // Cancelling the dialog returns false before any setting is changed.
                if (fbd.ShowDialog() != DialogResult.OK)
                    return false;
                chosenDir = fbd.SelectedPath;

                switch (chosenActionType)
                {
                    case IInstallerTask.ActionType.Install:
                        // Install always targets a subfolder, e.g. choosing C:\Web gives C:\Web
                        // plus AppDataDir.
                        installationDir = Path.Combine(chosenDir, Settings.Default.AppDataDir);
                        break;
                    case IInstallerTask.ActionType.Configure:
                    case IInstallerTask.ActionType.Uninstall:
                    case IInstallerTask.ActionType.Upgrade:
                        // The other actions accept the chosen folder itself if the application is
                        // found there, and otherwise look in its AppDataDir subfolder.
                        installationDir = PathInstallationTool.IsApplicationInGivenPath(chosenDir)
                            ? chosenDir
                            : Path.Combine(chosenDir, Settings.Default.AppDataDir);
                        break;
                    // An unknown action leaves installationDir empty.
                    default:
                        break;
                }
            }

            // The check runs on the resolved folder, not on the folder the user picked.
            bool isBrivitroInstalled = PathInstallationTool.IsApplicationInGivenPath(installationDir);

            switch (chosenActionType)
            {
                case IInstallerTask.ActionType.Install:
                    if (isBrivitroInstalled)
                    {
                        XtraMessageBox.Show($"Brivitro Portal is already installed in selected path.{Environment.NewLine}Choose the upgrade option to update application to the new version instead.",
                            "Brivitro Portal detected",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return false;
                    }
                    break;
                case IInstallerTask.ActionType.Configure:
                case IInstallerTask.ActionType.Uninstall:
                case IInstallerTask.ActionType.Upgrade:
                    if (!isBrivitroInstalled)
                    {
                        XtraMessageBox.Show("Brivitro Portal is not installed in selected path.",
                            "Brivitro Portal not detected",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return false;
                    }
                    break;
                default:
                    break;
            }

            // The version is read for every action but only checked for Upgrade.
            var version = PathInstallationTool.GetVersion(installationDir);
            if (chosenActionType == IInstallerTask.ActionType.Upgrade)
            {
                if (version == null)
                {
                    XtraMessageBox.Show("Could not detect Brivitro Portal's version.",
                        "Version not detected",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
                else if (!version.IsLowerThan(Settings.Default.WebPortalVersion))
                {
                    // An upgrade goes ahead only when the found version is strictly lower than
                    // WebPortalVersion; an equal or newer one stops here.
                    XtraMessageBox.Show("The selected Brivitro Portal instance is up to date.",
                        "Version up to date",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }
            }

            // These settings are written before the IIS site lookup below, so if that lookup fails
            // they stay changed even though false is returned.
            Settings.Default.InstallationPath = installationDir;
            Settings.Default.IsDefaultPathUsed = false;

            switch (chosenActionType)
            {
                case IInstallerTask.ActionType.Install:
                    // Drops everything except ASCII letters, digits, underscore and hyphen, e.g.
                    // "My Site.v2" becomes "MySitev2". A drive root such as C:\ has an empty file
                    // name, which leaves siteName empty.
                    var siteName = Regex.Replace(Path.GetFileName(chosenDir), @"[^a-zA-Z0-9_-]", "");
                    // GetRandomFileName returns an 8.3 name such as "ab3kq9zx.p1d"; removing the
                    // dot gives "ab3kq9zxp1d".
                    var suffix = Path.GetRandomFileName().Replace(".", "");
                    // With the examples above this gives "MySitev2 (ab3kq9zxp1d)", and the pool
                    // becomes "MySitev2Pool (ab3kq9zxp1d)".
                    Settings.Default.AppName = $"{siteName} ({suffix})";
                    Settings.Default.ApplicationPoolName = $"{siteName}Pool ({suffix})";
                    break;
                case IInstallerTask.ActionType.Configure:
                case IInstallerTask.ActionType.Uninstall:
                case IInstallerTask.ActionType.Upgrade:
                    Site site = null;

                    // Lookup exceptions are swallowed, as in UseDefault, and count as no site
                    // found.
                    try
                    {
                        ServerSitesManager ssm = new(ServerManager);
                        site = ssm.GetSiteFromPhysicalPath(installationDir);
                    }
                    catch
                    {
                    }

                    if (site == null)
                    {
                        XtraMessageBox.Show("Could not find a Web site configured in IIS associated with selected path.", "No Web site", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // The matching site's settings are copied into the app settings after
                    // InstallationPath was set above.
                    ServerSitesManager.SetAppSettingsFromSite(site);
                    break;
                default:
                    break;
            }
            return true;
        }
    }
}
