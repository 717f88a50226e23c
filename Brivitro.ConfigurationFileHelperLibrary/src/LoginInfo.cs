/*
 * Holds one user's login, SSH tunnel, trial, path, window, skin, onboarding, spell-check and
 * timeout settings, filled either with built-in defaults or from an XML configuration file. The
 * constructor chooses the source. A file is read value by value through
 * ConfigurationFileHelper.GetLoginValue, by section name and key. If the file cannot be loaded, it
 * is recreated and loaded once more. The onboarding flags are read, reset and completed by
 * reflection over OnboardingsMapper. The flat SSH properties mirror an SSHConnection in both
 * directions, through the SSHConnection getter and SetSSHConnection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Principal;
using System.Xml;
using Brivitro.Shared.Tools.SSH;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    public class LoginInfo
    {
        /// <summary>
        /// Section name passed to GetLoginBoolValue for every onboarding flag key in
        /// OnboardingsMapper.
        /// </summary>
        public const string ONBOARDING_SECTION = "onboarding";
        /// <summary>
        /// Section name shared by most general user settings: auto-add, autosave, tracking, the
        /// three timeouts, spell checking and the info-shown flags.
        /// </summary>
        public const string USER_SETTINGS_SECTION = "user_settings";

        #region Profile/repository connection properties
        public string AdminLogin { get; set; }
        public string AdminDatabase { get; set; }
        public string AdminHost { get; set; }
        public string AdminAuthenticationType { get; set; }
        public string Port { get; set; }
        public string AdminConnectionMode { get; set; }

        public string BrivitroLogin { get; set; }
        public string BrivitroPasswordEncrypted { get; set; }
        public string BrivitroDatabase { get; set; }
        public string BrivitroHost { get; set; }
        public string AuthenticationType { get; set; }
        public string BrivitroConnectionMode { get; set; }
        #endregion

        #region Profile/repository connection SSH properties
        public bool BrivitroSSHUseSSH { get; set; }
        public string BrivitroSSHHost { get; set; }
        public string BrivitroSSHUsername { get; set; }
        public string BrivitroSSHAuthMode { get; set; }
        public string BrivitroSSHPassword { get; set; }
        public bool BrivitroSSHIsPasswordSaved { get; set; }
        public string BrivitroSSHCertMode { get; set; }
        public string BrivitroSSHPrivateKey { get; set; }
        public string BrivitroSSHPrivateKeyPath { get; set; }
        public bool BrivitroSSHIsCertSaved { get; set; }
        public string BrivitroSSHServiceHost { get; set; }
        public string BrivitroSSHServicePort { get; set; }
        public string BrivitroSSHLocalPort { get; set; }
        /// <summary>
        /// Builds a new SSHConnection from the flat fields on every read. Changes made to the
        /// returned object do not reach this instance; pass the object to SetSSHConnection to store
        /// them.
        /// </summary>
        public SSHConnection SSHConnection => new SSHConnection
        {
            UseSSH = BrivitroSSHUseSSH,
            Host = BrivitroSSHHost,
            Username = BrivitroSSHUsername,
            AuthModeString = BrivitroSSHAuthMode,
            Password = BrivitroSSHPassword,
            IsPasswordSaved = BrivitroSSHIsPasswordSaved,
            CertModeString = BrivitroSSHCertMode,
            PrivateKey = BrivitroSSHPrivateKey,
            PrivateKeyPath = BrivitroSSHPrivateKeyPath,
            IsCertSaved = BrivitroSSHIsCertSaved,
            ServiceHost = BrivitroSSHServiceHost,
            ServicePort = BrivitroSSHServicePort,
            LocalPort = BrivitroSSHLocalPort,
        };
        #endregion

        #region Trial connection properties
        public bool TrialUsed { get; set; }
        /// <summary>
        /// Null when the trial date in the file is missing or not in yyyy-MM-dd form.
        /// </summary>
        public DateTime? TrialUsedExpirationDate { get; set; }
        public string TrialEmail { get; set; }
        #endregion

        #region Project file connection properties
        public string ProjectFilePath { get; set; }
        public string ProjectFileLicenseKey { get; set; }
        #endregion

        #region Path
        public string DocumentationPath { get; set; }
        public string FileRepositoryPath { get; set; }
        #endregion

        #region Main window properties
        public Point? WindowLocation { get; set; }
        public Size? WindowSize { get; set; }
        public bool IsMaximized { get; set; }
        public string SkinName { get; set; }
        public string SkinNameNextOpen { get; set; }
        public string SkinPalette { get; set; }
        public string SkinPaletteNextOpen { get; set; }
        /// <summary>
        /// Nullable so that a missing or unparseable file value stays distinguishable from an
        /// explicit false.
        /// </summary>
        public bool? IsFormattedFieldsLightSkinEnabled { get; set; }
        #endregion

        #region Settings
        public bool AutoAddToArea { get; set; } = true;
        /// <summary>
        /// The older name of AutoAddToArea (user_settings/auto_add_to_module), kept for its callers.
        /// </summary>
        public bool AutoAddToModule { get => AutoAddToArea; set => AutoAddToArea = value; }
        public bool Autosave { get; set; }
        public bool ShowRunProfilingQuestion { get; set; } = true;
        public bool SchedulerMigrationInfoShown { get; set; }
        public bool PersonalProfilesRemovalInfoShown { get; set; }
        #endregion

        #region Negative settings
        public bool HideDeletedLineage { get; set; }
        #endregion

        #region Onboarding
        /// <summary>
        /// Maps each onboarding property name to its key under the onboarding section. nameof keeps
        /// the keys in step with the property names, which the reflection loops depend on: every
        /// key must name a public bool property of this class. Each Onboarding property below
        /// appears here once.
        /// </summary>
        public Dictionary<string, string> OnboardingsMapper { get; } = new Dictionary<string, string>() {
            { nameof(OnboardingRun),  "run" },
            { nameof(OnboardingImport),  "import" },
            { nameof(OnboardingDocumentationExpand),  "documentation_expand" },
            { nameof(OnboardingColumnsOpen),  "columns_open" },
            { nameof(OnboardingDiagramSave),  "diagram_save" },
            { nameof(OnboardingDataProfilingButtonsShown),  "data_profiling_buttons_shown" },
            { nameof(OnboardingDataLineageShown),  "data_lineage_shown" },
            { nameof(OnboardingViewHistoryTitleShown),  "view_history_title_shown" },
            { nameof(OnboardingViewHistoryDescriptionShown),  "view_history_description_shown" },
            { nameof(OnboardingDataClassificationShown),  "data_classification_shown" },
            { nameof(OnboardingOpenInWebAfterRun),   "open_in_web_after_run"},
            { nameof(OnboardingCreateColumnLinkToLookup),   "create_column_link_to_lookup"},
            { nameof(OnboardingNewLookupAddedToTree),   "new_lookup_added_to_tree"},
            { nameof(OnboardingPreviewLookupButtonShown),   "preview_lookup_button_shown"},
            { nameof(OnboardingImportSecond),   "import_second"},
            { nameof(OnboardingViewScriptShown),   "view_script_shown"},
            { nameof(OnboardingTestRelationShown),   "test_relation_shown"},
            { nameof(OnboardingDataProfilingSectionsShown),   "dataprofiling_sections_shown"},
            { nameof(OnboardingRefreshProfilingShown),   "dataprofiling_refresh_profiling_shown"},
            { nameof(OnboardingDomainsFolderOpened),   "domains_folder_opened"},
            { nameof(OnboardingLinkedElementsTabInLinkableContainer),   "linked_elements_tab_in_linkable_container"},
            { nameof(OnboardingLinkableContainerContentShown),   "linkable_container_content_shown"},
            { nameof(OnboardingStewardHubAfterRun),  "steward_hub_after_run" },
            { nameof(OnboardingStewardHubRefreshAfterOpen),  "steward_hub_refresh_after_open" },
        };
        public bool OnboardingRun { get; set; }
        public bool OnboardingImport { get; set; }
        public bool OnboardingDocumentationExpand { get; set; }
        public bool OnboardingColumnsOpen { get; set; }
        public bool OnboardingDiagramSave { get; set; }
        public bool OnboardingDataProfilingButtonsShown { get; set; }
        public bool OnboardingDataLineageShown { get; set; }
        public bool OnboardingViewHistoryTitleShown { get; set; }
        public bool OnboardingViewHistoryDescriptionShown { get; set; }
        public bool OnboardingDataClassificationShown { get; set; }
        public bool OnboardingOpenInWebAfterRun { get; set; }
        public bool OnboardingCreateColumnLinkToLookup { get; set; }
        public bool OnboardingNewLookupAddedToTree { get; set; }
        public bool OnboardingPreviewLookupButtonShown { get; set; }
        public bool OnboardingImportSecond { get; set; }
        public bool OnboardingViewScriptShown { get; set; }
        public bool OnboardingTestRelationShown { get; set; }
        public bool OnboardingDataProfilingSectionsShown { get; set; }
        public bool OnboardingRefreshProfilingShown { get; set; }
        public bool OnboardingDomainsFolderOpened { get; set; }
        public bool OnboardingLinkedElementsTabInLinkableContainer { get; set; }
        public bool OnboardingLinkableContainerContentShown { get; set; }
        public bool OnboardingStewardHubAfterRun { get; set; }
        public bool OnboardingStewardHubRefreshAfterOpen { get; set; }
        #endregion

        #region Spell checker
        public string SpellCheckDictionary { get; set; }
        public bool TurnOffCheckSpelling { get; set; }
        #endregion

        #region Other properties
        public string BrivitroRealLogin =>
            AuthenticationType.Equals("WINDOWS_AUTHENTICATION")
                ? WindowsIdentity.GetCurrent().Name
                : BrivitroLogin;
        public string SessionData { get; set; }
        public string LicenseFileData { get; set; }
        /// <summary>
        /// Static, so it is shared by all instances, and every load from a file overwrites it.
        /// </summary>
        public static bool DisableTracking { get; set; }
        /// <summary>
        /// Loading from a file puts a value in these three timeouts; with empty values they keep 0.
        /// </summary>
        public int ConnectionTimeout { get; set; }
        public int RepositoryTimeout { get; set; }
        public int ParserTimeout { get; set; }
        #endregion

        /// <summary>
        /// With the default emptyValues of true this reads nothing: the configuration path is
        /// fetched but ignored, and defaults are applied.
        /// </summary>
        public LoginInfo(bool emptyValues = true)
            : this(ConfigurationFileHelper.GetConfPath(), emptyValues)
        { }

        public LoginInfo(string configurationFilePath, bool emptyValues = true)
        {
            // When emptyValues is true, configurationFilePath is not used at all.
            if (emptyValues)
            {
                SetEmptyValues();
                return;
            }
            SetValuesFromFile(configurationFilePath);
        }

        /// <summary>
        /// Fields not set here keep their initializers or type defaults. The connection modes, the
        /// encrypted password, the skin fields and the timeouts stay null or 0,
        /// ShowRunProfilingQuestion stays true, and every onboarding flag stays false.
        /// </summary>
        private void SetEmptyValues()
        {
            AdminLogin = AdminDatabase = AdminHost = Port = string.Empty;
            AdminAuthenticationType = string.Empty;

            BrivitroLogin = BrivitroDatabase = BrivitroHost = string.Empty;
            AuthenticationType = string.Empty;

            BrivitroSSHUseSSH = false;
            BrivitroSSHHost = BrivitroSSHUsername = BrivitroSSHAuthMode = BrivitroSSHPassword = string.Empty;
            BrivitroSSHIsPasswordSaved = false;
            BrivitroSSHCertMode = BrivitroSSHPrivateKey = BrivitroSSHPrivateKeyPath = string.Empty;
            BrivitroSSHIsCertSaved = false;
            BrivitroSSHServiceHost = BrivitroSSHServicePort = BrivitroSSHLocalPort = string.Empty;

            TrialEmail = string.Empty;
            ProjectFilePath = string.Empty;
            ProjectFileLicenseKey = string.Empty;
            DocumentationPath = string.Empty;
            FileRepositoryPath = string.Empty;
            // Opens at the top-left corner at 1024x680, though IsMaximized starts true.
            WindowLocation = new Point(0, 0);
            WindowSize = new Size(1024, 680);
            IsMaximized = true;
            AutoAddToArea = true;
        }

        /// <summary>
        /// Reads the file into every persisted property. A missing or unparseable value falls back
        /// to a default, so none of these parses throws for bad content.
        /// </summary>
        private void SetValuesFromFile(string configurationFilePath)
        {
            XmlDocument document = new XmlDocument();
            // Each of the three load failures triggers recreation. The retried Load sits outside
            // any try, so a second failure propagates to the caller.
            try
            {
                document.Load(configurationFilePath);
            }
            catch (XmlException exception)
            {
                TryToCreateConfFileOrThrowException(exception);
                document.Load(configurationFilePath);
            }
            catch (System.IO.DirectoryNotFoundException exception)
            {
                TryToCreateConfFileOrThrowException(exception);
                document.Load(configurationFilePath);
            }
            catch (System.IO.FileNotFoundException exception)
            {
                TryToCreateConfFileOrThrowException(exception);
                document.Load(configurationFilePath);
            }

            bool trialUsed = false;
            // bool.TryParse accepts "true"/"false" in any letter case and leaves the out value
            // false on failure, so unreadable flags read as false.
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "trial", "trial_used"), out trialUsed);

            // A missing or empty auto_add_to_module means true. Otherwise the text is parsed:
            // "False" gives false, and an unparseable "yes" also gives false.
            AutoAddToArea = string.IsNullOrEmpty(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "auto_add_to_module"));

            if (!AutoAddToArea)
            {
                bool autoAddToArea;
                bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "auto_add_to_module"), out autoAddToArea);
                AutoAddToArea = autoAddToArea;
            }

            // Autosave is still false here on a fresh instance, so this branch runs and the stored
            // value is parsed.
            if (!Autosave)
            {
                bool autosave;
                bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "autosave"), out autosave);
                Autosave = autosave;
            }

            bool disableTracking = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "disable_tracking"), out disableTracking);
            DisableTracking = disableTracking;

            // An unparseable value gives 420, and so does any value of 0 or below, because the
            // test is strictly greater than zero. For example "0" yields 420, "-5" yields 420 and
            // "600" stays 600.
            int connectionTimeout = 0;
            if (!int.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "connection_timeout"), out connectionTimeout))
            {
                connectionTimeout = 420;
            }
            ConnectionTimeout = connectionTimeout > 0 ? connectionTimeout : 420;

            // Unlike the connection timeout, 0 is kept here (>= 0): "0" stays 0, while "-1" and
            // unparseable text both give 420.
            int repositoryTimeout = 0;
            if (!int.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "repository_timeout"), out repositoryTimeout))
            {
                repositoryTimeout = 420;
            }
            RepositoryTimeout = repositoryTimeout >= 0 ? repositoryTimeout : 420;

            // Same rule with a 300 default: 0 is kept, while negative or unparseable values become
            // 300.
            int parserTimeout = 0;
            if (!int.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "parser_timeout"), out parserTimeout))
            {
                parserTimeout = 300;
            }
            ParserTimeout = parserTimeout >= 0 ? parserTimeout : 300;

            DateTime trialUsedExpirationDate;
            // Exact yyyy-MM-dd with the invariant culture, so a value with a time part or another
            // separator fails and the expiration date becomes null.
            bool isDateCorrect = DateTime.TryParseExact(ConfigurationFileHelper.GetLoginValue(document, "trial", "trial_used_expiration_date"), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out trialUsedExpirationDate);

            AdminLogin = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "login");
            AdminDatabase = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "database");
            AdminHost = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "host");
            Port = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "port");
            AdminAuthenticationType = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "authentication_type");
            AdminConnectionMode = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "connection_mode");

            BrivitroLogin = ConfigurationFileHelper.GetLoginValue(document, "brivitro", "login");
            BrivitroDatabase = ConfigurationFileHelper.GetLoginValue(document, "brivitro", "database");
            BrivitroHost = ConfigurationFileHelper.GetLoginValue(document, "brivitro", "host");
            AuthenticationType = ConfigurationFileHelper.GetLoginValue(document, "brivitro", "authentication_type");
            BrivitroConnectionMode = ConfigurationFileHelper.GetLoginValue(document, "brivitro", "connection_mode");

            // The SSH flags use the same TryParse pattern, and the SSH text fields are copied as
            // read.
            bool sshUseSSH = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "use_ssh"), out sshUseSSH);
            BrivitroSSHUseSSH = sshUseSSH;

            BrivitroSSHHost = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "host");
            BrivitroSSHUsername = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "username");
            BrivitroSSHAuthMode = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "auth_mode");
            BrivitroSSHPassword = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "password");

            bool sshIsPasswordSaved = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "is_password_saved"), out sshIsPasswordSaved);
            BrivitroSSHIsPasswordSaved = sshIsPasswordSaved;

            BrivitroSSHCertMode = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "cert_mode");
            BrivitroSSHPrivateKey = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "private_key");
            BrivitroSSHPrivateKeyPath = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "private_key_path");

            bool sshIsCertSaved = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "is_cert_saved"), out sshIsCertSaved);
            BrivitroSSHIsCertSaved = sshIsCertSaved;

            BrivitroSSHServiceHost = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "service_host");
            BrivitroSSHServicePort = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "service_port");
            BrivitroSSHLocalPort = ConfigurationFileHelper.GetLoginValue(document, "brivitro_ssh_connection", "local_port");

            // trial_used is parsed a second time here. Only this result is stored in TrialUsed,
            // with false for a missing or bad value.
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "trial", "trial_used"), out trialUsed);
            TrialUsed = trialUsed;
            TrialUsedExpirationDate = isDateCorrect ? new DateTime?(trialUsedExpirationDate) : null;
            TrialEmail = ConfigurationFileHelper.GetLoginValue(document, "trial", "email");

            ProjectFilePath = ConfigurationFileHelper.GetLoginValue(document, "file", "path");
            ProjectFileLicenseKey = ConfigurationFileHelper.GetLoginValue(document, "file", "license_key");

            DocumentationPath = ConfigurationFileHelper.GetLoginValue(document, "path", "documentation");
            FileRepositoryPath = ConfigurationFileHelper.GetLoginValue(document, "path", "file_repository");

            // These two calls receive neither the loaded document nor configurationFilePath.
            WindowLocation = ConfigurationFileHelper.GetWindowLocation();
            WindowSize = ConfigurationFileHelper.GetWindowSize();

            // Any saved skin name other than BrivitroWXI is replaced with BrivitroWXI, so both skin
            // fields always end up as BrivitroWXI.
            SkinName = ConfigurationFileHelper.GetLoginValue(document, "skin", "name");
            SkinNameNextOpen = SkinName;
            if (SkinName != "BrivitroWXI")
            {
                SkinName = "BrivitroWXI";
                SkinNameNextOpen = "BrivitroWXI";
            }
            // Only two palette names are rewritten: "VS Dark" becomes "Darkness" and "Office
            // White" becomes "Freshness". Any other value, null included, is kept unchanged in
            // both palette fields.
            SkinPalette = ConfigurationFileHelper.GetLoginValue(document, "skin", "palette");
            SkinPaletteNextOpen = SkinPalette;
            switch (SkinPalette)
            {
                case "VS Dark":
                    SkinPalette = "Darkness";
                    SkinPaletteNextOpen = "Darkness";
                    break;
                case "Office White":
                    SkinPalette = "Freshness";
                    SkinPaletteNextOpen = "Freshness";
                    break;
            }
            bool isFormattedFieldsLightSkinEnabled = false;
            // The parse result, not the value, decides between null and a stored bool. For example
            // "TRUE" gives true, "False" gives false, and an empty value gives null.
            bool isFormattedFieldsLightSkinEnabledParsed = bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "skin", "is_formatted_fields_light_skin_enabled"), out isFormattedFieldsLightSkinEnabled);
            IsFormattedFieldsLightSkinEnabled = !isFormattedFieldsLightSkinEnabledParsed ? null : new bool?(isFormattedFieldsLightSkinEnabled);

            #region Onboardings
            // Sets each onboarding property by reflection from its mapped key, using
            // GetLoginBoolValue for the conversion. GetType() resolves properties on the runtime
            // type.
            foreach (KeyValuePair<string, string> item in OnboardingsMapper)
            {
                GetType().GetProperty(item.Key).SetValue(this, ConfigurationFileHelper.GetLoginBoolValue(document, ONBOARDING_SECTION, item.Value));
            }
            #endregion

            BrivitroConnectionMode = ConfigurationFileHelper.GetLoginValue(document, "brivitro", "connection_mode");

            SessionData = ConfigurationFileHelper.GetLoginValue(document, "session", "data");
            LicenseFileData = ConfigurationFileHelper.GetLoginValue(document, "license_file_data", "data");

            #region Spell checker
            // TurnOffCheckSpelling is filled from the check_spelling key.
            TurnOffCheckSpelling = ConfigurationFileHelper.GetLoginBoolValue(document, USER_SETTINGS_SECTION, "check_spelling");
            SpellCheckDictionary = ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "spell_check_dictionary");
            // A dictionary name counts as valid only if it is non-blank and a CultureInfo can be
            // built from it. The constructor throws for an unknown culture name, and the catch
            // turns that into the "en-US" fallback. For example "fr-FR" is kept, while blank text
            // or "not-a-culture" becomes "en-US".
            bool spellCheckDictionaryIsValid = !string.IsNullOrWhiteSpace(SpellCheckDictionary);
            if (spellCheckDictionaryIsValid)
            {
                try
                {
                    var dictionary = new System.Globalization.CultureInfo(SpellCheckDictionary);
                }
                catch
                {
                    spellCheckDictionaryIsValid = false;
                }
            }
            if (!spellCheckDictionaryIsValid)
            {
                SpellCheckDictionary = "en-US";
            }
            #endregion

            // The remaining user settings use the TryParse pattern, defaulting to false.
            bool hideDeletedLineage = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "hide_deleted_lineage"), out hideDeletedLineage);
            HideDeletedLineage = hideDeletedLineage;

            bool schedulerMigrationInfoShown = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "scheduler_migration"), out schedulerMigrationInfoShown);
            SchedulerMigrationInfoShown = schedulerMigrationInfoShown;

            bool personalProfilesRemovalInfoShown = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, USER_SETTINGS_SECTION, "personal_profiles_removal"), out personalProfilesRemovalInfoShown);
            PersonalProfilesRemovalInfoShown = personalProfilesRemovalInfoShown;
        }

        /// <summary>
        /// Recovery before the caller's single retry. It checks the default configuration path, not
        /// the path being loaded. If no file exists there, it creates one. If a file exists, it
        /// copies it first and then recreates it; because || short-circuits, a failed copy skips
        /// the recreation. Either failed branch throws an IOException that wraps the original load
        /// error.
        /// </summary>
        private void TryToCreateConfFileOrThrowException(Exception ex)
        {
            if (!System.IO.File.Exists(ConfigurationFileHelper.GetConfPath()))
            {
                if (!ConfigurationFileHelper.CreateConfFile())
                {
                    throw new System.IO.IOException($"Unable to load Brivitro configuration file. Check if it exists and has correct structure: {ConfigurationFileHelper.GetConfPath()}.", ex);
                }
            }
            else if (!ConfigurationFileHelper.CreateConfFileCopy() || !ConfigurationFileHelper.CreateConfFile())
            {
                throw new System.IO.IOException($"Unable to load Brivitro configuration file. Check if it exists and has correct structure: {ConfigurationFileHelper.GetConfPath()}.", ex);
            }
        }

        /// <summary>
        /// Clears every mapped onboarding flag in memory only; nothing is written to the file here.
        /// </summary>
        public void ResetOnboardings()
        {
            foreach (KeyValuePair<string, string> item in OnboardingsMapper)
            {
                typeof(LoginInfo).GetProperty(item.Key).SetValue(this, false);
            }
        }

        /// <summary>
        /// Marks every mapped onboarding flag as done in memory only.
        /// </summary>
        public void SetOnboardingsCompleted()
        {
            foreach (KeyValuePair<string, string> item in OnboardingsMapper)
            {
                typeof(LoginInfo).GetProperty(item.Key).SetValue(this, true);
            }
        }

        /// <summary>
        /// The inverse of the SSHConnection getter: it copies each field of the given connection
        /// into the flat properties. sshConnection must not be null.
        /// </summary>
        public void SetSSHConnection(SSHConnection sshConnection)
        {
            BrivitroSSHUseSSH = sshConnection.UseSSH;
            BrivitroSSHHost = sshConnection.Host;
            BrivitroSSHUsername = sshConnection.Username;
            BrivitroSSHAuthMode = sshConnection.AuthModeString;
            BrivitroSSHPassword = sshConnection.Password;
            BrivitroSSHIsPasswordSaved = sshConnection.IsPasswordSaved;
            BrivitroSSHCertMode = sshConnection.CertModeString;
            BrivitroSSHPrivateKey = sshConnection.PrivateKey;
            BrivitroSSHPrivateKeyPath = sshConnection.PrivateKeyPath;
            BrivitroSSHIsCertSaved = sshConnection.IsCertSaved;
            BrivitroSSHServiceHost = sshConnection.ServiceHost;
            BrivitroSSHServicePort = sshConnection.ServicePort;
            BrivitroSSHLocalPort = sshConnection.LocalPort;
        }
    }
}
