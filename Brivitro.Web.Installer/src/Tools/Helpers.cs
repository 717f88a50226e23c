/*
 * Utility functions for the installer. They derive ports, protocols and URLs from an access mode,
 * a port or the saved UI host settings. They read the installed web version from disk. They also
 * list the existing IIS sites, each paired with its application pool. GetAppUrl reads
 * Settings.Default on every call, while the other URL helpers depend only on their arguments.
 */
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.SelectExistingInstance;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brivitro.Web.Installer.Tools
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    public static class Helpers
    {
        public enum AccessMode { LocalNetwork, Custom };
        public enum Port { Default, Custom };

        public const int PORT_MIN_NUMBER = 0;
        public const int PORT_MAX_NUMBER = 65535;

        public const string LOCAL_HOST = "localhost";


        /// <summary>
        /// Custom gives 443; LocalNetwork, and any other value, falls to the default case and gives
        /// 80.
        /// </summary>
        public static int GetDefaultPort(AccessMode accessMode)
        {
            switch (accessMode)
            {
                case AccessMode.Custom: return 443;
                default: return 80;
            }
        }

        /// <summary>
        /// Only 443 maps to https; every other port, 8443 included, gives http.
        /// </summary>
        public static string GetProtocolFromPort(int port)
        {
            switch (port)
            {
                case 443: return "https";
                default: return "http";
            }
        }

        public static string ConvertSpecialHosts(string host)
        {
            switch (host)
            {
                case "*": return "127.0.0.1";
                default: return host;
            }
        }

        public static string GetAddress(int port, string host)
        {
            string protocol = GetProtocolFromPort(port);

            if (port == 80 || port == 443)
                return $"{protocol}://{host}/";
            return $"{protocol}://{host}:{port}/";
        }

        public static string GetAppUrl()
        {
            string host = Settings.Default.UiAppHost?.Trim() == "*" ? LOCAL_HOST : Settings.Default.UiAppHost;

            if (Settings.Default.UiAppPort == 443 && Settings.Default.UiAppProtocol == "https")
                return "https://" + host + "/";
            else
                return $"{Settings.Default.UiAppProtocol}://{host}:{Settings.Default.UiAppPort}";
        }

        /// <summary>
        /// Returns the version parsed from the "version" file in apiDir. If that file is missing
        /// but the directory exists, it returns a fixed 9.0.1, and if the directory is missing too,
        /// it returns null.
        /// </summary>
        public static Semver? GetBrivitroWebVersion(string apiDir)
        {
            Semver? version = null;
            string brivitroWebVersionPath = Path.Combine(apiDir, "version");

            if (File.Exists(brivitroWebVersionPath))
                version = Semver.Parse(File.ReadAllText(brivitroWebVersionPath));
            else if (Directory.Exists(apiDir))
                version = new Semver(9, 0, 1);

            return version;
        }

        public static List<ExistingInstance> LoadExistingInstances(ServerManager serverManager)
        {
            var brivitroSites = Enumerable.Empty<Site>();
            var allPools = Enumerable.Empty<ApplicationPool>();
            // A failure is logged and swallowed. If the sites were read but the pools failed, the
            // sites are paired with no pool; if reading the sites failed, the result is empty.
            try
            {
                ServerSitesManager sitesManager = new ServerSitesManager(serverManager);
                ServerPoolsManager poolsManager = new ServerPoolsManager(serverManager);
                brivitroSites = sitesManager.GetAllBrivitroSites();
                allPools = poolsManager.GetAllBrivitroPools();
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, nameof(LoadExistingInstances));
            }
            // Each site gets the first pool whose name equals its default application pool name,
            // or null when none matches or the site has no defaults.
            return brivitroSites
                .Select(x => new ExistingInstance(x, allPools.FirstOrDefault(y => y.Name == x?.ApplicationDefaults?.ApplicationPoolName)))
                .ToList();
        }
    }
}
