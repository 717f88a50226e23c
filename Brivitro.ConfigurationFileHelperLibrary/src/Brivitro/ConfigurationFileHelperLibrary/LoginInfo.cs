/*
 * Holds the settings file's values as properties, grouped like the file's sections. The
 * constructors either fill defaults or read a given file through
 * ConfigurationFileHelper.GetLoginValue and GetLoginBoolValue, turning text into booleans,
 * numbers, a date and window geometry, with fallbacks for missing or bad text.
 * ConfigurationFileHelper.CreateConfFile(LoginInfo, bool) writes an instance back, and
 * PreviousConfigurationHelper builds one from an older version's file to seed the current one. A
 * file that fails to parse is backed up and recreated before reading continues.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Principal;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    public class LoginInfo
    {
        public string AdminLogin { get; set; }
        public string AdminDatabase { get; set; }
        public string AdminHost { get; set; }
        public string AdminAuthenticationType { get; set; }
        public string Port { get; set; }
        public string AdminConnectionMode { get; set; }

        public string BrivitroLogin { get; set; }
        /// <summary>
        /// Neither read from nor written to the file by the code here.
        /// </summary>
        public string BrivitroPasswordEncrypted { get; set; }
        public string BrivitroDatabase { get; set; }
        public string BrivitroHost { get; set; }
        public string AuthenticationType { get; set; }
        public string BrivitroConnectionMode { get; set; }

        public bool TrialUsed { get; set; }
        public DateTime? TrialUsedExpirationDate { get; set; }
        public string TrialEmail { get; set; }

        public string ProjectFilePath { get; set; }
        public string ProjectFileLicenseKey { get; set; }

        public string DocumentationPath { get; set; }
        public string FileRepositoryPath { get; set; }


        /// <summary>
        /// A null value is written as an empty element. Reading it back gives null for the location
        /// and 1024 by 680 for the size.
        /// </summary>
        public Point? WindowLocation { get; set; }
        public Size? WindowSize { get; set; }
        public bool IsMaximized { get; set; }

        public string SkinName { get; set; }
        public string SkinPalette { get; set; }
        /// <summary>
        /// Null when the file holds no parsable value, so callers can tell an unset choice from
        /// false.
        /// </summary>
        public bool? IsFormattedFieldsLightSkinEnabled { get; set; }

        public bool Autosave { get; set; }

        public bool OnboardingRun { get; set; }
        public bool OnboardingImport { get; set; }

        public bool OnboardingDocumentationExpand { get; set; }
        public bool OnboardingColumnsOpen { get; set; }
        public bool OnboardingColumnsOpenMessageClose { get; set; }
        public bool OnboardingDiagramSave { get; set; }
        public bool OnboardingDataProfilingButtonsShown { get; set; }
        public bool OnboardingDataLineageShown { get; set; }

        public bool TurnOffCheckSpelling { get; set; }

        /// <summary>
        /// Returns current user in local network
        /// </summary>
        public string BrivitroRealLogin
        {
            get
            {
                // AuthenticationType must be non-null here or Equals throws. Both constructors
                // leave it non-null: defaults set an empty string, and GetLoginValue returns an
                // empty string for a missing element.
                if (this.AuthenticationType.Equals("WINDOWS_AUTHENTICATION"))
                {
                    return WindowsIdentity.GetCurrent().Name;
                }
                else
                {
                    return BrivitroLogin;
                }
            }
        }

        public string SessionData { get; set; }

        public string LicenseFileData { get; set; }

        public bool DisableTracking { get; set; }

        /// <summary>
        /// Starts true; SetValuesFromFile keeps true for a missing or empty element and otherwise
        /// uses the parsed text.
        /// </summary>
        public bool AutoAddToModule { get; set; } = true;
        public int ConnectionTimeout { get; set; }

        public int RepositoryTimeout { get; set; }

        /// <summary>
        /// Creates object with empty values or with values defined in file given in constructor
        /// </summary>
        public LoginInfo(bool emptyValues = true) : this(ConfigurationFileHelper.GetConfPath(), emptyValues) { }
        /// <summary>
        /// emptyValues defaults to true, so new LoginInfo() gives defaults rather than the file's
        /// values; pass false to read the file.
        /// </summary>
        public LoginInfo(string configurationFilePath, bool emptyValues = true)
        {
            if (emptyValues)
            {
                SetEmptyValues();
            }
            else
            {
                // or set values from file
                SetValuesFromFile(configurationFilePath);
            }
        }

        private void SetEmptyValues()
        {
            // AdminConnectionMode, BrivitroConnectionMode and the skin fields are left null here.
            AdminHost = Port = AdminDatabase = AdminLogin = AdminAuthenticationType = BrivitroHost
                = BrivitroDatabase = BrivitroLogin = AuthenticationType
                = TrialEmail = ProjectFilePath = ProjectFileLicenseKey
                = DocumentationPath = FileRepositoryPath = string.Empty;

            // The size matches the 1024 by 680 fallback that GetWindowSize uses.
            WindowLocation = new Point(0, 0);
            WindowSize = new Size(1024, 680);
            IsMaximized = true;
            AutoAddToModule = true;
        }

        private void SetValuesFromFile(string configurationFilePath)
        {
            var doc = new System.Xml.XmlDocument();
            try
            {
                doc.Load(configurationFilePath);
            }
            catch (System.Xml.XmlException e)
            {
                // Only a parse error is handled here. The broken file is copied aside with a
                // time-stamped name, then CreateConfFile writes a new one, from a readable
                // versioned file if any, else from the skeleton. If either step fails, an
                // IOException naming the current path is thrown. A missing file is not an
                // XmlException and propagates from Load.
                if (!ConfigurationFileHelper.CreateConfFileCopy() || !ConfigurationFileHelper.CreateConfFile())
                {
                    throw new System.IO.IOException("Unable to load Brivitro configuration file. Check if it exists and has correct structure: " + ConfigurationFileHelper.GetConfPath() + ".", e);
                }
                else
                {
                    // The retry reads configurationFilePath, while the recreated file is at
                    // GetConfPath(); the two are the same for the parameterless constructor.
                    doc.Load(configurationFilePath);
                }
            }

            bool.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "trial", "trial_used"), out bool cTrialUsed);
            // Example: an empty element gives true, False gives false, and unparsable text such as
            // yes also gives false.
            AutoAddToModule = String.IsNullOrEmpty(ConfigurationFileHelper.GetLoginValue(doc, "user_settings", "auto_add_to_module"));
            if (!AutoAddToModule)
            {
                bool.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "user_settings", "auto_add_to_module"), out bool value);
                AutoAddToModule = value;
            }
            // On this path Autosave still holds its default false, so the file value is always
            // read.
            if (!Autosave)
            {
                bool.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "user_settings", "autosave"), out bool value);
                Autosave = value;
            }
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "user_settings", "disable_tracking"), out bool disableTracking);
            DisableTracking = disableTracking;
            int.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "user_settings", "connection_timeout"), out int ConnectionTimeout);
            // Zero, negative, missing or unparsable values fall back to 120, e.g. 0 becomes 120
            // while 30 stays 30; the same holds for the repository timeout.
            this.ConnectionTimeout = ConnectionTimeout > 0 ? ConnectionTimeout : 120;
            int.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "user_settings", "repository_timeout"), out int RepositoryTimeout);
            this.RepositoryTimeout = RepositoryTimeout > 0 ? RepositoryTimeout : 120;
            // Only exact zero-padded year-month-day text parses, the format CreateConfFile writes;
            // anything else leaves TrialUsedExpirationDate null below.
            bool cIsExpirationDateExists = DateTime.TryParseExact(ConfigurationFileHelper.GetLoginValue(doc, "trial", "trial_used_expiration_date"),
                "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None,
                out DateTime trialUsedExpirationDate);
            //brivitro
            AdminLogin = ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "login");
            AdminDatabase = ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "database");
            AdminHost = ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "host");
            Port = ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "port");
            AdminAuthenticationType = ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "authentication_type");
            AdminConnectionMode = ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "connection_mode");
            BrivitroLogin = ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "login");
            BrivitroDatabase = ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "database");
            BrivitroHost = ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "host");
            AuthenticationType = ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "authentication_type");
            BrivitroConnectionMode = ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "connection_mode");
            TrialUsed = cTrialUsed;
            if (cIsExpirationDateExists)
                TrialUsedExpirationDate = trialUsedExpirationDate;
            else
                TrialUsedExpirationDate = null;
            TrialEmail = ConfigurationFileHelper.GetLoginValue(doc, "trial", "email");
            ProjectFilePath = ConfigurationFileHelper.GetLoginValue(doc, "file", "path");
            ProjectFileLicenseKey = ConfigurationFileHelper.GetLoginValue(doc, "file", "license_key");
            DocumentationPath = ConfigurationFileHelper.GetLoginValue(doc, "path", "documentation");
            FileRepositoryPath = ConfigurationFileHelper.GetLoginValue(doc, "path", "file_repository");
            // These two reload the current version's file through ConfigurationFileHelper instead
            // of using doc, so for any other path the window values come from the current file.
            WindowLocation = ConfigurationFileHelper.GetWindowLocation();
            WindowSize = ConfigurationFileHelper.GetWindowSize();
            SkinName = ConfigurationFileHelper.GetLoginValue(doc, "skin", "name");
            SkinPalette = ConfigurationFileHelper.GetLoginValue(doc, "skin", "palette");
            IsFormattedFieldsLightSkinEnabled = bool.TryParse(ConfigurationFileHelper.GetLoginValue(doc, "skin", "is_formatted_fields_light_skin_enabled"), out bool formattedFieldsSkinEnabled) ? formattedFieldsSkinEnabled : (bool?)null;
            //onboarding
            OnboardingRun = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "run");
            // Missing or unparsable onboarding flags read as false.
            OnboardingImport = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "import");
            OnboardingDocumentationExpand = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "documentation_expand");
            OnboardingColumnsOpen = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "columns_open");
            OnboardingColumnsOpenMessageClose = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "columns_open_message_close");
            OnboardingDiagramSave = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "diagram_save");
            OnboardingDataProfilingButtonsShown = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "data_profiling_buttons_shown");
            OnboardingDataLineageShown = ConfigurationFileHelper.GetLoginBoolValue(doc, "onboarding", "data_lineage_shown");

            //session


            BrivitroConnectionMode = ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "connection_mode");
            SessionData = ConfigurationFileHelper.GetLoginValue(doc, "session", "data");
            LicenseFileData = ConfigurationFileHelper.GetLoginValue(doc, "license_file_data", "data");
            TurnOffCheckSpelling = ConfigurationFileHelper.GetLoginBoolValue(doc, "user_settings", "check_spelling");
        }
    }
}
