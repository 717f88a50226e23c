/*
 * Holds the endpoint, key and product identity used to report crashes, plus a process-wide
 * Default. While Default is null, the first instance built with a source fills it, and
 * RegisterDefault replaces it outright. Crash makes per-service copies through the copying
 * constructor. PlatformName is worked out afresh on each read, from the registry or, on failure,
 * from a WMI query.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Management;

namespace Brivitro.CrashHandler
{
    public class WebServiceConfig
    {
        /// <summary>
        /// Static and shared by all callers; the constructors set it only while it is null, and
        /// RegisterDefault overwrites it unconditionally.
        /// </summary>
        public static WebServiceConfig Default { get; set; }
        public string WebServiceUrl { get; set; }
        public string WebServiceKey { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string ServiceName { get; set; }
        public string PlatformName
        {
            get
            {
                try
                {
                    RegistryKey key =
                        Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
                    string platformName = key != null ? (string)key.GetValue("ProductName") : "Unknown";

                    // A ProductName starting with "Windows 10" and a CurrentBuild of 22000 or
                    // above is relabelled, so "Windows 10 Pro" with build "22631" becomes "Windows
                    // 11 Pro". A missing or non-numeric build leaves the name unchanged.
                    if (platformName?.StartsWith("Windows 10") == true)
                    {
                        string productBuild = key != null ? (string)key.GetValue("CurrentBuild") : String.Empty;
                        if (int.TryParse(productBuild, out int buildNumber) && buildNumber >= 22000)
                        {
                            return platformName.Replace("Windows 10", "Windows 11");
                        }
                    }

                    return platformName;
                }
                catch
                {
                    // Any exception from the registry read falls back to the Caption of the first
                    // Win32_OperatingSystem instance, or to "Unknown" if there is none.
                    using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                    using (var items = searcher.Get())
                    {
                        var f = items.OfType<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault();
                        return f != null ? f.ToString() : "Unknown";
                    }
                }
            }
        }

        public WebServiceConfig(string url, string key, string product, string version, string service)
        {
            WebServiceUrl = url;
            WebServiceKey = key;
            ProductName = product;
            ProductVersion = version;
            ServiceName = service;

            if (Default == null)
            {
                Default = this;
            }
        }

        public WebServiceConfig(WebServiceConfig config, string service)
        {
            // A null source leaves every property null and does not register this instance as
            // Default.
            if(config == null)
            {
                return;
            }

            WebServiceUrl = config.WebServiceUrl;
            WebServiceKey = config.WebServiceKey;
            ProductName = config.ProductName;
            ProductVersion = config.ProductVersion;
            ServiceName = service;

            if (Default == null)
            {
                Default = this;
            }
        }

        public static void RegisterDefault(string url, string key, string product, string version, string service)
        {
            // The constructor sets Default only while it is null; this assignment makes the new
            // instance replace an existing default as well.
            Default = new WebServiceConfig(url, key, product, version, service);
        }
    }
}
