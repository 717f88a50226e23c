/*
 * Holds the endpoint, key and product identity used when crash reports are sent, plus a
 * process-wide Default instance. Default is filled by the first instance either constructor
 * builds, or replaced outright by RegisterDefault. PlatformName is looked up from the OS on every
 * read.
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
        /// Set by the first constructed instance and not replaced by later ones; RegisterDefault is
        /// the only path that overwrites an existing value.
        /// </summary>
        public static WebServiceConfig Default;

        public string WebServiceUrl;
        public string WebServiceKey;
        public string ProductName;
        public string ProductVersion;
        public string ServiceName;
        /// <summary>
        /// Reads the Windows product name from the HKLM registry key, yielding "Unknown" when the
        /// key is missing. If registry access throws, the Caption of the first WMI
        /// Win32_OperatingSystem object is used, or "Unknown" when none is found.
        /// </summary>
        public string PlatformName
        {
            get
            {
                try
                {
                    string subKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                    string keyName = "ProductName";
                    RegistryKey localKey = Registry.LocalMachine.OpenSubKey(subKey);

                    return localKey != null ? (string)localKey.GetValue(keyName) : "Unknown";
                }
                catch (Exception)
                {

                    return new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem")
                    .Get()
                    .OfType<ManagementObject>()
                    .Select(x => x.GetPropertyValue("Caption"))
                    .FirstOrDefault()?.ToString() ?? "Unknown";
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

            if(Default == null)
            {
                Default = this;
            }
        }

        /// <summary>
        /// When config is null, every field stays null and Default is left untouched.
        /// </summary>
        public WebServiceConfig(WebServiceConfig config, string service)
        {
            if (config != null)
            {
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
        }

        public static void RegisterDefault(string url, string key, string product, string version, string service)
        {
            Default = new WebServiceConfig(url, key, product, version, service);
        }
    }
}
