/*
 * Works out an IIS site's address and its folder layout from two things: the site's first binding
 * and the physical path of the root virtual directory of its root application. Every other
 * directory and file path here is derived from that UI path. Each extension method catches any
 * exception, logs it with the method name, and returns null or false instead of throwing.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Exceptions;
using Microsoft.Web.Administration;
using System.Reflection;
using Serilog.Core;
using Newtonsoft.Json.Linq;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Properties;

namespace Brivitro.Web.Installer.Services;

public class SiteAddress
{
    public string Host { get; set; }
    public string Protocol { get; set; }
    public int Port { get; set; }
    public override string ToString()
    {
        return $"{Protocol}://{Host}:{Port}";
    }
}

public static class SiteExtensions
{
    /// <summary>
    /// Accepts only the http or https protocols, a literal "*" address, a port made only of digits
    /// (which may be empty) and a host without whitespace. For example, "[https] *:443:*" yields
    /// protocol "https", port "443" and host "*".
    /// </summary>
    private const string BINDING_INFO_REGEX_PATTERN = "^\\[(?<protocol>(http)|(https))\\] \\*:(?<port>\\d*):(?<host>\\S*)$";
    public static SiteAddress GetAddress(this Site site)
    {
        try
        {
            // Only the first binding is read. A null site passes null to Regex.Match, which throws
            // and is logged.
            var bindingMatch = Regex.Match(site?.Bindings[0]?.ToString(), BINDING_INFO_REGEX_PATTERN);

            if (bindingMatch.Success)
            {
                // An empty port group makes int.Parse throw, so that binding also ends in null,
                // just like one that fails to match.
                return new SiteAddress { Host = bindingMatch.Groups["host"].Value, Protocol = bindingMatch.Groups["protocol"].Value, Port = int.Parse(bindingMatch.Groups["port"].Value) };
            }
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static string GetUIDirectory(this Site site)
    {
        try
        {
            // All the other directories in this class are derived from this root physical path.
            return site?.Applications["/"]?.VirtualDirectories["/"]?.PhysicalPath;
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static string GetAppDataDir(this Site site)
    {
        try
        {
            // Goes one level up from the UI directory: "...\Brivitro Web\Applications\UI" gives
            // "...\Brivitro Web\Applications". A null UI path makes DirectoryInfo throw, and a
            // root path has a null Parent, so both end in null.
            var parent = new DirectoryInfo(GetUIDirectory(site)).Parent;
            return parent.FullName;
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }
        
    public static string GetBrivitroWebDir(this Site site)
    {
        try
        {
            // Goes two levels above the UI directory, so the example above gives "...\Brivitro
            // Web".
            var appDataDir = new DirectoryInfo(GetAppDataDir(site)).Parent;
            return appDataDir.FullName;
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static string GetAPIDirectory(this Site site)
    {
        try
        {
            // Path.Combine throws on a null first argument, so a site whose app-data directory
            // can't be resolved returns null rather than a relative path.
            return Path.Combine(GetAppDataDir(site), Properties.Settings.Default.ApiReleaseDir);
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static string GetApiConfigPath(this Site site)
    {
        try
        {
            return Path.Combine(GetAPIDirectory(site), "appsettings.json");
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static string GetUIConfigPath(this Site site)
    {
        try
        {
            return Path.Combine(GetUIDirectory(site), "index.html");
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static bool IsConnectionConfigured(this Site site)
    {
        try
        {
            string apiConfigPath = GetApiConfigPath(site);

            // File.Exists returns false for a null path, so an unresolvable site counts as not
            // configured.
            if (!File.Exists(apiConfigPath))
                return false;

            JObject apiConfig = ConfigFilesManager.GetApiConfig(apiConfigPath);
            string connection = (apiConfig?.SelectToken("DefaultConnection")?.SelectToken("ConnectionString") as
                JValue)?.Value?.ToString();

            if (!string.IsNullOrEmpty(connection))
            {
                // The stored string is encrypted. It counts only if decryption yields a non-empty
                // value, and a failed decryption is caught and returns false.
                connection = new Brivitro.Settings.Cryptography.SimpleAES().DecryptString(connection);
            }

            return !string.IsNullOrEmpty(connection);
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return false;
    }

    public static Semver GetVersion(this Site site)
    {
        try
        {
            // Reads the version from the API directory. A null directory is passed on to the
            // helper unchanged.
            return Tools.Helpers.GetBrivitroWebVersion(GetAPIDirectory(site));
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return null;
    }

    public static bool AreFilesCorrect(this Site site)
    {
        try
        {
            // Both the API's appsettings.json and the UI's index.html must exist.
            return File.Exists(GetApiConfigPath(site)) &&
                   File.Exists(GetUIConfigPath(site));
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return false;
    }
}
