/*
 * Builds crash reports from exceptions and either posts them to a crash-reporting web service or
 * formats them as text. WebServiceConfig holds the service URL, API key and product details, and
 * its static Default is shared process-wide: the first config constructed with its fields set
 * becomes Default, and RegisterDefault replaces it. Crash.Create binds an exception and message to
 * a config, falling back to Default. Send posts the report and records the outcome in Reported,
 * while GetCrashMessageData renders the same data as plain text.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using Microsoft.Win32;

namespace CrashHandler
{
    public class WebServiceConfig
    {
        /// <summary>
        /// Set by the first constructor call that finds it null, including copies made by
        /// Crash.Create, and overwritten unconditionally by RegisterDefault.
        /// </summary>
        public static WebServiceConfig Default;

        public string WebServiceUrl;

        public string WebServiceKey;

        public string ProductName;

        public string ProductVersion;

        public string ServiceName;

        /// <summary>
        /// Recomputed on every read: it takes ProductName from the Windows NT CurrentVersion
        /// registry key, or returns "Unknown" if the key is absent. If that throws, it falls back
        /// to the Caption of the first WMI Win32_OperatingSystem result.
        /// </summary>
        public string PlatformName
        {
            get
            {
                try
                {
                    const string windowsNTKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                    const string productNameKey = @"ProductName";
                    var registryKey = Registry.LocalMachine.OpenSubKey(windowsNTKey);
                    return (registryKey != null) ? (string) registryKey.GetValue(productNameKey) : "Unknown";
                }
                catch
                {
                    var osInfo =
                        new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem").Get()
                            .OfType<ManagementObject>()
                            .Select(x => x.GetPropertyValue("Caption"))
                            .FirstOrDefault();
                    return osInfo != null ? osInfo.ToString() : "Unknown";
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

        /// <summary>
        /// Copies URL, key, product and version but takes a new service name. With a null config it
        /// returns at once, leaving every field null and Default untouched.
        /// </summary>
        public WebServiceConfig(WebServiceConfig config, string service)
        {
            if (config == null)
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

        /// <summary>
        /// Only URL and key are required; product, version and service may be null.
        /// </summary>
        public static bool IsValid(WebServiceConfig config)
        {
            if (config == null)
            {
                return false;
            }

            if (config.WebServiceUrl == null)
            {
                return false;
            }

            if (config.WebServiceKey == null)
            {
                return false;
            }

            return true;
        }

        public static void RegisterDefault(string url, string key, string product, string version, string service)
        {
            Default = new WebServiceConfig(url, key, product, version, service);
        }
    }

    public class Crash
    {
        public WebServiceConfig Config { get; private set; }

        public bool Reported { get; private set; }

        public Exception Exception { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// The Default fallback is resolved here, so a later RegisterDefault does not change
        /// crashes already created.
        /// </summary>
        private Crash(Exception exception, string message, WebServiceConfig config = null)
        {
            Exception = exception;
            Message = message;
            Config = config != null ? config : WebServiceConfig.Default;
            Reported = false;
        }

        /// <summary>
        /// Config must be non-null before calling, because the key is read before the try block.
        /// For example, key "k" gives "api:k", which is sent as "Basic YXBpOms=".
        /// </summary>
        public bool Send()
        {
            using (var client = new WebClient())
            {
                var authString = string.Format("api:{0}", Config.WebServiceKey);
                var basicAuthHeader = Convert.ToBase64String(Encoding.ASCII.GetBytes(authString));

                client.Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", basicAuthHeader);

                try
                {
                    // A base URL "base" becomes "base/crashes/report", so the base should have no
                    // trailing slash.
                    var url = string.Format("{0}/crashes/report", Config.WebServiceUrl);
                    var fields = new NameValueCollection()
                    {
                        {"product", Config.ProductName},
                        {"version", Config.ProductVersion},
                        {"service", Config.ServiceName},
                        {"platform", Config.PlatformName},
                        {"message", Message},
                        {"stack_trace", Exception.ToString()}
                    };

                    // Posts the fields as a form-encoded POST. Any exception inside the try,
                    // including network or HTTP errors, leaves Reported false, and each call
                    // resets the flag.
                    client.UploadValues(url, fields);
                    Reported = true;
                }
                catch
                {
                    Reported = false;
                }
            }

            return Reported;
        }

        public static Crash Create(Exception ex, string message, WebServiceConfig config = null)
        {
            return new Crash(ex, message, config);
        }

        /// <summary>
        /// Always wraps the chosen config in a copy carrying the given service name. If both config
        /// and Default are null, the copy has all fields null.
        /// </summary>
        public static Crash Create(Exception ex, string message, string service, WebServiceConfig config = null)
        {
            if (config == null)
            {
                config = WebServiceConfig.Default;
            }

            return Create(ex, message, new WebServiceConfig(config, service));
        }

        /// <summary>
        /// With a config, the text is product, version, service and platform on separate lines,
        /// then a blank line, the message, another blank line and the exception text. Without one,
        /// it is only the message, a blank line and the exception.
        /// </summary>
        public string GetCrashMessageData()
        {
            return Config != null
                ? string.Format(
                    "{1}{0}{2}{0}{3}{0}{4}{0}{0}{5}{0}{0}{6}",
                    Environment.NewLine, Config.ProductName, Config.ProductVersion, Config.ServiceName, Config.PlatformName,
                    Message, Exception.ToString())
                : string.Format("{1}{0}{0}{2}", Environment.NewLine, Message, Exception.ToString());
        }
    }
}
