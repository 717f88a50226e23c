/*
 * Works out where the web application is, or would be, installed and whether an instance is
 * present there. There are two default locations: an older one inside the local application data
 * folder and a newer one at the root of that folder's drive. An instance counts as present only
 * when both the API and UI release folders exist under the apps folder. Version lookups read from
 * the API release folder and return null instead of throwing.
 */
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Properties;
using System;
using System.IO;

namespace Brivitro.Web.Installer.Tools;

public static class PathInstallationTool
{
    public static string OldDefaultInstallationPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Properties.Settings.Default.AppDataDir);
    /// <summary>
    /// Takes the drive root of the local application data folder; if that folder is
    /// C:\...\AppData\Local, the path becomes C:\ joined with AppDataDir.
    /// </summary>
    public static string DefaultInstallationPath => Path.Combine(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)), Properties.Settings.Default.AppDataDir);

    /// <summary>
    /// Only assigns the settings and does not save them, and it records both the new and the old
    /// default paths.
    /// </summary>
    public static void SetDefaultPath()
    {
        Properties.Settings.Default.InstallationPath = DefaultInstallationPath;
        Properties.Settings.Default.OldDefaultInstallationPath = OldDefaultInstallationPath;
        Properties.Settings.Default.ApplicationPoolName = "BrivitroPool";
        Properties.Settings.Default.AppName = "Brivitro";
        Properties.Settings.Default.IsDefaultPathUsed = true;
    }

    /// <summary>
    /// Reads the version from the installation path currently held in the settings.
    /// </summary>
    public static Semver GerVersion()
    {
        return GetVersion(Properties.Settings.Default.InstallationPath);
    }

    public static Semver GetVersion(string dirPath)
    {
        try
        {
            return Helpers.GetBrivitroWebVersion(Path.Combine(dirPath, Properties.Settings.Default.AppsReleaseDir, Properties.Settings.Default.ApiReleaseDir));
        }
        catch
        {
            // Any failure, such as a missing folder or unreadable version, gives null, so callers
            // must handle a null version.
            return null;
        }
    }

    public static bool IsApplicationInGivenPath(string dirPath)
    {
        if (!Directory.Exists(dirPath))
        {
            return false;
        }
        var apiPath = Path.Combine(dirPath, Properties.Settings.Default.AppsReleaseDir, Properties.Settings.Default.ApiReleaseDir);
        var uiPath = Path.Combine(dirPath, Properties.Settings.Default.AppsReleaseDir, Properties.Settings.Default.UiReleaseDir);
        return Directory.Exists(apiPath) && Directory.Exists(uiPath);
    }

    public static bool IsDefaultInstanceInstalled()
    {
        // True if either default location holds a complete instance.
        return IsApplicationInGivenPath(DefaultInstallationPath) || IsApplicationInGivenPath(OldDefaultInstallationPath);
    }

    public static string GetDefaultInstancePath()
    {
        // The old location is checked first, so when both hold an instance the old path is
        // returned; null means neither has one.
        if (IsApplicationInGivenPath(OldDefaultInstallationPath))
        {
            return OldDefaultInstallationPath;
        }
        else if (IsApplicationInGivenPath(DefaultInstallationPath))
        {
            return DefaultInstallationPath;
        }
        else
        {
            return null;
        }
    }

    public static string GetAppsFolderPath()
    {
        // Built from the current InstallationPath setting, so it changes once SetDefaultPath or
        // other code updates that setting.
        return Path.Combine(Properties.Settings.Default.InstallationPath, Properties.Settings.Default.AppsReleaseDir);
    }
}
