/*
 * Packages an exception and its message with environment details (repository, collations,
 * database, license, account, process and OS bitness) into a Crash object. The object can either
 * post these as form fields to the web service named in its WebServiceConfig or render them as a
 * plain-text report. Instances come only from the static Create overloads, which fall back to the
 * shared WebServiceConfig.Default when no config is given. Send records its outcome in Reported,
 * which starts false, so callers can check it afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Brivitro.CrashHandler
{
    public class Crash
    {
        public WebServiceConfig Config { get; private set; }
        /// <summary>
        /// Set only by Send: true after an upload returns without throwing, false after any
        /// exception.
        /// </summary>
        public bool Reported { get; private set; }
        public Exception Exception { get; set; }
        public string Message { get; set; }

        public string RepositoryType { get; private set; }
        public string RepositoryCollation { get; private set; }
        public string ServerCollation { get; private set; }
        /// <summary>
        /// Reflects the bitness of the running process, so a 32-bit process on a 64-bit OS reports
        /// "(x86)" here and "(x64)" in SystemArchitecture.
        /// </summary>
        public string ApplicationArchitecture
        {
            get
            {
                if (Environment.Is64BitProcess)
                {
                    return "(x64)";
                }

                return "(x86)";
            }
        }
        public string SystemArchitecture
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    return "(x64)";
                }

                return "(x86)";
            }
        }
        public string DatabaseType { get; private set; }
        public string DBMSVersion { get; private set; }
        public int? AccountId { get; private set; }
        public string LicenseType { get; private set; }

        /// <summary>
        /// Private, so construction goes through Create; every optional value defaults to null and
        /// is stored unchanged.
        /// </summary>
        private Crash(Exception exception, string message, WebServiceConfig config = null, string repositoryType = null, string repositoryCollation = null,
            string serverCollation = null, string databaseType = null, string dbmsVersion = null, string licenseType = null, int? accountId = null)
        {
            Exception = exception;
            Message = message;
            // If no config is passed and no default has been registered, Config stays null, which
            // sends GetCrashMessageData down its short branch.
            Config = config ?? WebServiceConfig.Default;
            Reported = false;

            RepositoryType = repositoryType;
            RepositoryCollation = repositoryCollation;
            ServerCollation = serverCollation;
            DatabaseType = databaseType;
            DBMSVersion = dbmsVersion;
            LicenseType = licenseType;
            AccountId = accountId;
        }

        public bool Send(string email, string comment)
        {
            using (var client = new WebClient())
            {
                // Basic authentication with the fixed user name "api" and the key as password: a
                // key "k" gives "api:k", which is encoded as "YXBpOms=".
                var credentials = $"api:{Config.WebServiceKey}";
                var authorizationValue = Convert.ToBase64String(Encoding.ASCII.GetBytes(credentials));
                client.Headers[HttpRequestHeader.Authorization] = $"Basic {authorizationValue}";

                try
                {
                    // Only the license type and the two collations are cut to 100 characters; all
                    // other fields are posted exactly as held.
                    client.UploadValues(Config.WebServiceUrl, new NameValueCollection()
                    {
                        { "product", Config.ProductName },
                        { "version", Config.ProductVersion },
                        { "service", Config.ServiceName },
                        { "platform", Config.PlatformName },
                        { "message", Message },
                        { "stack_trace", Exception.ToString() },
                        { "email", email },
                        { "comment", comment },
                        { "repository_type", RepositoryType },
                        { "database_type", DatabaseType },
                        { "dbms_version", DBMSVersion },
                        { "application_architecture", ApplicationArchitecture },
                        { "system_architecture", SystemArchitecture },
                        { "account_id", AccountId?.ToString() },
                        { "license_type", LimitString(LicenseType, 100) },
                        { "repository_collation", LimitString(RepositoryCollation, 100) },
                        { "server_collation", LimitString(ServerCollation, 100) }
                    });

                    Reported = true;
                }
                catch (Exception)
                {
                    // Any failure is caught here and turned into a false return value, whether it
                    // is a network error, an HTTP error status reported by WebClient, or a throw
                    // while the form is being built.
                    Reported = false;
                }
            }

            return Reported;
        }

        /// <summary>
        /// Returns a limited, special-designed string.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <param name="numberOfSigns">The maximum number of signs.</param>
        /// <returns>The limited string.</returns>
        public static string LimitString(string input, int numberOfSigns)
        {
            // Keeps the first numberOfSigns characters, so a 150-character collation with a limit
            // of 100 keeps characters 0 to 99. Null, empty or short input is returned unchanged,
            // and a negative limit with non-empty input makes Substring throw.
            if (!string.IsNullOrEmpty(input) && input.Length > numberOfSigns)
            {
                return input.Substring(0, numberOfSigns);
            }
            return input;
        }

        /// <summary>
        /// Full factory: every environment detail is optional and is stored as given.
        /// </summary>
        public static Crash Create(Exception ex, string message, WebServiceConfig config = null, 
            string repositoryType = null, string repositoryCollation = null, string serverCollation = null, string databaseType = null, 
            string dbmsVersion = null, string licenseType = null, int? accountId = null)
        {
            return new Crash(ex, message, config, repositoryType, repositoryCollation,
                serverCollation, databaseType, dbmsVersion, licenseType, accountId);
        }

        /// <summary>
        /// Builds a copy of the given config, or of the registered default, with only ServiceName
        /// replaced, so the shared default keeps its own service name. If both are null, the copy
        /// has every property null, including the service name.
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
        /// With a config, the report has a header of product, version, service, platform and
        /// environment lines, followed by the user's email and comment. Without one, it holds only
        /// the message and the exception text. In both cases the message and Exception.ToString()
        /// are separated by a blank line.
        /// </summary>
        public string GetCrashMessageData(string email, string comments)
        {
            if (Config != null)
            {
                return Config.ProductName + Environment.NewLine +
                    Config.ProductVersion + " " + ApplicationArchitecture + Environment.NewLine +
                    Config.ServiceName + Environment.NewLine +
                    Config.PlatformName + " " + SystemArchitecture + Environment.NewLine +
                    "Repository: " + RepositoryType  + Environment.NewLine +
                    "Repository collation: " + RepositoryCollation + Environment.NewLine +
                    "Server collation: " + ServerCollation + Environment.NewLine +
                    "Database type: " + DatabaseType + Environment.NewLine +
                    "DBMS version: " + DBMSVersion + Environment.NewLine +
                    $"Account ID: {AccountId}" + Environment.NewLine +
                    "License type: " + LicenseType + Environment.NewLine +
                    "[IP]" + Environment.NewLine +
                    "Email: " + email + Environment.NewLine +
                    "Comment: " + comments + Environment.NewLine +
                    Environment.NewLine + Message +
                    Environment.NewLine + Environment.NewLine + Exception.ToString();
            }

            return Message +
                Environment.NewLine + Environment.NewLine + Exception.ToString();
        }

        /// <summary>
        /// Rewrites RepositoryType in place and returns the new value: "SqlServer" becomes
        /// "Repository", and any other value, including null, becomes "File".
        /// </summary>
        private string ConvertRepositoryTypeValue()
        {
            return RepositoryType = RepositoryType == "SqlServer" ? "Repository" : "File";
        }
    }
}
