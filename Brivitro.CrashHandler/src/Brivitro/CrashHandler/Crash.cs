/*
 * Captures an exception together with environment details and either posts them as a form to a
 * crash-report web service or formats them as readable text. A Crash is built only through the
 * static Create overloads, which pick a WebServiceConfig (falling back to
 * WebServiceConfig.Default). Send then reads that config for the endpoint, key and product fields.
 * Reported records the outcome of the latest Send call.
 */
using System;
using System.Net;
using System.Text;

namespace Brivitro.CrashHandler
{
    public class Crash
    {
        public WebServiceConfig Config { get; private set; }
        public bool Reported { get; private set; }
        public Exception Exception { get; set; }
        public string Message { get; set; }
        public string RepositoryType { get; private set; }
        public string RepositoryCollation { get; private set; }
        public string ServerCollation { get; private set; }
        /// <summary>
        /// Reflects the bitness of the running process, so a 32-bit process on a 64-bit OS reports
        /// "(x86)" here while SystemArchitecture reports "(x64)".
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

        private Crash(System.Exception exception, string message, WebServiceConfig config = null, string repositoryType = null,
            string repositoryCollation = null, string serverCollation = null, string databaseType = null, string dbmsVersion = null, string licenseType = null, int? accountId = null)
        {
            Exception = exception;
            Message = message;
            // A null config is replaced by whatever WebServiceConfig.Default holds at construction
            // time; later changes to Default do not affect this instance.
            Config = config != null ? config : WebServiceConfig.Default;
            Reported = false;
            RepositoryType = repositoryType;
            RepositoryCollation = repositoryCollation;
            ServerCollation = serverCollation;
            DatabaseType = databaseType;
            DBMSVersion = dbmsVersion;
            LicenseType = licenseType;
            AccountId = accountId;
        }

        /// <summary>
        /// Returns true only when UploadValues completes without throwing; any exception raised
        /// inside the try, including from building the field values, sets Reported to false instead
        /// of propagating.
        /// </summary>
        public bool Send(string email, string comment)
        {
            using (var webClient = new WebClient())
            {
                // The key is sent as the password of HTTP Basic authentication with the fixed user
                // name "api", encoded as Base64 of the ASCII bytes.
                var login = "api:" + Config.WebServiceKey;
                var credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(login));
                webClient.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;

                try
                {
                    // Null values (for example an absent AccountId) are added to the form as null
                    // entries; the three free-text fields are capped at 100 characters through
                    // LimitString.
                    webClient.UploadValues(Config.WebServiceUrl, new System.Collections.Specialized.NameValueCollection()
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
                     { "server_collation", LimitString(ServerCollation, 100) },
                });

                    Reported = true;
                }
                catch (Exception)
                {
                    Reported = false;
                }
            }

            return Reported;
        }

        /// <summary>
        /// Truncates to the first numberOfSigns characters, so ("abcdef", 3) gives "abc"; null and
        /// strings already short enough come back unchanged.
        /// </summary>
        public static string LimitString(string input, int numberOfSigns)
        {
            if (input != null && input.Length > numberOfSigns)
                return input.Substring(0, numberOfSigns);
            else
                return input;
        }

        public static Crash Create(System.Exception ex, string message, WebServiceConfig config = null, string repositoryType = null,
            string repositoryCollation = null, string serverCollation = null, string databaseType = null, string dbmsVersion = null, string licenseType = null, int? accountId = null)
        {
            return new Crash(ex, message, config, repositoryType, repositoryCollation, serverCollation, databaseType, dbmsVersion, licenseType, accountId);
        }

        /// <summary>
        /// Builds a copy of config, or of Default when config is null, with only ServiceName
        /// replaced. It then delegates to the full Create overload, leaving every repository and
        /// database field null.
        /// </summary>
        public static Crash Create(System.Exception ex, string message, string service, WebServiceConfig config = null)
        {
            if(config == null)
            {
                config = WebServiceConfig.Default;
            }
            return Create(ex, message, new WebServiceConfig(config, service));
        }

        /// <summary>
        /// Produces the same information as Send in human-readable lines, with the given email and
        /// comments in place of the form fields. When Config is null, only the message and the
        /// exception text are returned.
        /// </summary>
        public string GetCrashMessageData(string email, string comments)
        {
            if(Config != null)
            {
                return Config.ProductName + Environment.NewLine +
                                    Config.ProductVersion + " " + ApplicationArchitecture + Environment.NewLine +
                                    Config.ServiceName + Environment.NewLine +
                                    Config.PlatformName + " " + SystemArchitecture + Environment.NewLine +
                                    "Repository: " + RepositoryType + Environment.NewLine +
                                    "Repository collation: " + RepositoryCollation + Environment.NewLine +
                                    "Server collation: " + ServerCollation + Environment.NewLine +
                                    "Database type: " + DatabaseType + Environment.NewLine +
                                    "DBMS version: " + DBMSVersion + Environment.NewLine +
                                    $"Account ID: {AccountId}" + Environment.NewLine +
                                    "License type: " + LicenseType + Environment.NewLine +
                                    "[IP]" + Environment.NewLine +
                                    "Email: " + email + Environment.NewLine +
                                    "Comment: " + comments + Environment.NewLine + Environment.NewLine +
                                    Message + Environment.NewLine + Environment.NewLine +
                                    Exception.ToString();
            }

            return Message + Environment.NewLine + Environment.NewLine +
                                   Exception.ToString();
        }


        /// <summary>
        /// Maps "SqlServer" to "Repository" and any other value, null included, to "File". The
        /// result is written back into RepositoryType as well as returned.
        /// </summary>
        string ConvertRepositoryTypeValue()
        {
            return RepositoryType = RepositoryType == "SqlServer" ? "Repository" : "File";
        }
            
    }
}
