/*
 * Reads and writes a per-user XML settings file under the roaming application-data folder, in a
 * folder named after this assembly's major version. New files start from the EMPTY_FILE_STRUCTURE
 * template. The parameterless CreateConfFile first lets PreviousConfigurationHelper try to bring
 * over an earlier version's file. Reads go through GetLoginValue, which addresses a value as
 * info/section/name, and writes go through SetLoginValue, which saves the whole document back to
 * GetConfPath after each change. Most public methods catch every exception and fall back to false,
 * an empty string, null or a default size instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Shared.Enums;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    public static class ConfigurationFileHelper
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string LITE_KEY = "BLNFPCMFBGJMLJNFGMCOFICMHLOJGIJLJKNMNHFOMNOBLFFGHDHGGKEHIJDPAAMLKIKGKBKNLAJEBIEFGDEOAPDHAMOFCCCGKFPHHCBDIIPCDMJNKKGACDEGMEDEHKEDDOBJDBLCCBIONEDEHPODFEOEKDCCFOEJDOMCDICBJGOCFGDGEJEKFNBKCFENMLKANHKCOPKFCCKAAKFGFMMIEHALAKBIOAGFNGJGDJOGJODHMCPJDJOCJBKFJHPFIJIN";
        /// <summary>
        /// Skeleton parsed before any values are filled in. Elements absent here, such as
        /// authentication_type under admin_panel and brivitro or is_maximized under screen, are
        /// appended by SetLoginValue on first write. A whole missing section is never created, so a
        /// value for it is dropped.
        /// </summary>
        public const string EMPTY_FILE_STRUCTURE =
          "\r\n<info>\r\n    <admin_panel>\r\n        <host />\r\n        <database />\r\n        <login />\r\n        <windows_auth />\r\n        <connection_mode />\r\n        <port />\r\n    </admin_panel>\r\n    <brivitro>\r\n        <host />\r\n        <database />\r\n        <login />\r\n        <windows_auth />\r\n        <connection_mode />\r\n    </brivitro>\r\n    <brivitro_ssh_connection>\r\n        <use_ssh />\r\n        <host />\r\n        <username />\r\n        <auth_mode />\r\n        <password />\r\n        <is_password_saved />\r\n        <cert_mode />\r\n        <private_key />\r\n        <private_key_path />\r\n        <is_cert_saved />\r\n        <service_host />\r\n        <service_port />\r\n        <local_port />\r\n    </brivitro_ssh_connection>\r\n    <trial>\r\n        <trial_used />\r\n        <trial_used_expiration_date />\r\n        <email />\r\n    </trial>\r\n    <file>\r\n        <path />\r\n        <license_key></license_key>\r\n    </file>\r\n    <path>\r\n        <documentation />\r\n        <file_repository />\r\n    </path>\r\n    <screen>\r\n        <window_location />\r\n        <window_size />\r\n    </screen>\r\n    <skin>\r\n        <name />\r\n        <palette />\r\n        <is_formatted_fields_light_skin_enabled />\r\n    </skin>\r\n    <user_settings>\r\n        <auto_add_to_module />\r\n        <autosave />\r\n        <disable_tracking />\r\n        <connection_timeout />\r\n        <repository_timeout />\r\n        <parser_timeout />\r\n        <check_spelling />\r\n        <spell_check_dictionary />\r\n        <hide_deleted_lineage />\r\n        <scheduler_migration />\r\n        <personal_profiles_removal />\r\n    </user_settings>\r\n    <onboarding>\r\n        <run />\r\n        <import />\r\n        <documentation_expand />\r\n        <columns_open />\r\n        <diagram_save />\r\n        <data_profiling_buttons_shown />\r\n        <data_lineage_shown />\r\n        <import_second />\r\n    </onboarding>\r\n    <session>\r\n        <data />\r\n    </session>\r\n    <license_file_data>\r\n        <data />\r\n    </license_file_data>\r\n</info>";
        #region Path
        /// <summary>
        /// Major part of this library assembly's version, used to pick the per-version folder; e.g.
        /// version 5.2 gives 5 and so a folder named Brivitro 5.
        /// </summary>
        private static int VersionMajor => Assembly.GetExecutingAssembly().GetName().Version.Major;

        /// <summary>
        /// Returns path to Confiuration file for current version
        /// </summary>
        /// <returns></returns>
        public static string GetConfPath()
        {
            return GetConfPath(VersionMajor);
        }

        /// <summary>
        /// Returns path to Confiuration file for set version number
        /// </summary>
        /// <returns></returns>
        public static string GetConfPath(int? version)
        {
            // A null version selects the unversioned Brivitro folder; e.g. 5 gives
            // ApplicationData\Brivitro 5\BrivitroConnectionInfo.xml. An empty or whitespace
            // application-data path, or any exception, yields an empty string.
            try
            {
                var specialPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (string.IsNullOrWhiteSpace(specialPath))
                    return string.Empty;
                string folderSuffix = version != null ? $"Brivitro {version}" : "Brivitro";
                return Path.Combine(specialPath, folderSuffix, "BrivitroConnectionInfo.xml");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string GetConfFolderPath()
        {
            return GetConfFolderPath(VersionMajor);
        }

        /// <summary>
        /// Uses the same folder rule as GetConfPath, without the file name, so the two stay in
        /// step; CreateConfFileCopy relies on that to place its copies beside the file.
        /// </summary>
        public static string GetConfFolderPath(int? version)
        {
            try
            {
                var specialPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (string.IsNullOrWhiteSpace(specialPath))
                    return string.Empty;

                string folderSuffix = version != null ? $"Brivitro {version}" : "Brivitro";
                return Path.Combine(specialPath, folderSuffix);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion
        #region Create 
        /// <summary>
        /// Prepares the file for the current version. When
        /// PreviousConfigurationHelper.LoadLastVersionConfiguration reports success, nothing is
        /// written here. Otherwise the directory is created if needed and the empty template is
        /// written indented in UTF-8. Returns false only when an exception is thrown, including one
        /// from the previous-version helper.
        /// </summary>
        public static bool CreateConfFile()
        {
            try
            {
                if (!PreviousConfigurationHelper.LoadLastVersionConfiguration())
                {
                    string path = Path.GetDirectoryName(GetConfPath());
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(EMPTY_FILE_STRUCTURE);
                    // XmlTextWriter creates or truncates the target, so any existing content at
                    // this path is replaced by the template.
                    using (XmlTextWriter wr = new XmlTextWriter(GetConfPath(), Encoding.UTF8))
                    {
                        wr.Formatting = Formatting.Indented;
                        doc.Save(wr);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the whole file from loginInfo starting from the empty template, so elements
        /// loginInfo does not supply end up empty. Each SetLoginValue call also saves the document
        /// to disk, so the file is rewritten once per value before the final save. Onboarding flags
        /// are copied by reflection: each OnboardingsMapper key names a LoginInfo property and its
        /// value names the element under onboarding. A key with no matching property makes
        /// GetProperty return null, the following call throws, and the method returns false.
        /// </summary>
        public static bool CreateConfFile(LoginInfo loginInfo, bool saveLicenseInformation = true)
        {
            try
            {
                string path = Path.GetDirectoryName(GetConfPath());
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(EMPTY_FILE_STRUCTURE);
                //admin_panel
                SetLoginValue(doc, "admin_panel", "host", loginInfo.AdminHost);
                SetLoginValue(doc, "admin_panel", "database", loginInfo.AdminDatabase);
                SetLoginValue(doc, "admin_panel", "login", loginInfo.AdminLogin);
                // The template has windows_auth but no authentication_type, so SetLoginValue
                // appends this element to admin_panel; the brivitro section below gets the same
                // treatment.
                SetLoginValue(doc, "admin_panel", "authentication_type", loginInfo.AdminAuthenticationType.ToString());
                SetLoginValue(doc, "admin_panel", "connection_mode", loginInfo.AdminConnectionMode.ToString());
                SetLoginValue(doc, "admin_panel", "port", loginInfo.Port);

                //brivitro
                SetLoginValue(doc, "brivitro", "host", loginInfo.BrivitroHost);
                SetLoginValue(doc, "brivitro", "database", loginInfo.BrivitroDatabase);
                SetLoginValue(doc, "brivitro", "login", loginInfo.BrivitroLogin);
                SetLoginValue(doc, "brivitro", "authentication_type", loginInfo.AuthenticationType.ToString());
                SetLoginValue(doc, "brivitro", "connection_mode", loginInfo.BrivitroConnectionMode.ToString());
                //brivitro_ssh_connection
                SetLoginValue(doc, "brivitro_ssh_connection", "use_ssh", loginInfo.BrivitroSSHUseSSH.ToString());
                SetLoginValue(doc, "brivitro_ssh_connection", "host", loginInfo.BrivitroSSHHost);
                SetLoginValue(doc, "brivitro_ssh_connection", "username", loginInfo.BrivitroSSHUsername);
                SetLoginValue(doc, "brivitro_ssh_connection", "auth_mode", loginInfo.BrivitroSSHAuthMode);
                SetLoginValue(doc, "brivitro_ssh_connection", "password", loginInfo.BrivitroSSHPassword);
                SetLoginValue(doc, "brivitro_ssh_connection", "is_password_saved", loginInfo.BrivitroSSHIsPasswordSaved.ToString());
                SetLoginValue(doc, "brivitro_ssh_connection", "cert_mode", loginInfo.BrivitroSSHCertMode);
                SetLoginValue(doc, "brivitro_ssh_connection", "private_key", loginInfo.BrivitroSSHPrivateKey);
                SetLoginValue(doc, "brivitro_ssh_connection", "private_key_path", loginInfo.BrivitroSSHPrivateKeyPath);
                SetLoginValue(doc, "brivitro_ssh_connection", "is_cert_saved", loginInfo.BrivitroSSHIsCertSaved.ToString());
                SetLoginValue(doc, "brivitro_ssh_connection", "service_host", loginInfo.BrivitroSSHServiceHost);
                SetLoginValue(doc, "brivitro_ssh_connection", "service_port", loginInfo.BrivitroSSHServicePort);
                SetLoginValue(doc, "brivitro_ssh_connection", "local_port", loginInfo.BrivitroSSHLocalPort);

                //trial
                SetLoginValue(doc, "trial", "trial_used", loginInfo.TrialUsed.ToString());
                // Written in yyyy-MM-dd form with the invariant culture so the text does not
                // depend on the user's locale; a null date passes null on.
                SetLoginValue(doc, "trial", "trial_used_expiration_date",
                    loginInfo.TrialUsedExpirationDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                SetLoginValue(doc, "trial", "email", loginInfo.TrialEmail);

                //file
                SetLoginValue(doc, "file", "path", loginInfo.ProjectFilePath);
                SetLoginValue(doc, "file", "license_key", loginInfo.ProjectFileLicenseKey);

                //folder path
                SetLoginValue(doc, "path", "documentation", loginInfo.DocumentationPath);
                SetLoginValue(doc, "path", "file_repository", loginInfo.FileRepositoryPath);

                //screen
                SetLoginValue(doc, "screen", "window_location", loginInfo.WindowLocation.ToString());
                // Size.ToString and Point.ToString produce text such as {Width=1024, Height=680}
                // and {X=10,Y=20}; GetWindowSize and GetWindowLocation pull the numbers back out
                // of that form.
                SetLoginValue(doc, "screen", "window_size", loginInfo.WindowSize.ToString());
                // The template's screen section has no is_maximized element, so it is appended on
                // this write.
                SetLoginValue(doc, "screen", "is_maximized", loginInfo.IsMaximized.ToString());

                //skin
                SetLoginValue(doc, "skin", "name", loginInfo.SkinNameNextOpen.ToString());
                SetLoginValue(doc, "skin", "palette", loginInfo.SkinPaletteNextOpen.ToString());
                SetLoginValue(doc, "skin", "is_formatted_fields_light_skin_enabled", loginInfo.IsFormattedFieldsLightSkinEnabled.ToString());

                //settings
                SetLoginValue(doc, "user_settings", "auto_add_to_module", loginInfo.AutoAddToArea.ToString());
                SetLoginValue(doc, "user_settings", "autosave", loginInfo.Autosave.ToString());
                // DisableTracking is read as a static member of the LoginInfo type, not from the
                // loginInfo argument.
                SetLoginValue(doc, "user_settings", "disable_tracking", LoginInfo.DisableTracking.ToString());
                SetLoginValue(doc, "user_settings", "connection_timeout", loginInfo.ConnectionTimeout.ToString());
                SetLoginValue(doc, "user_settings", "repository_timeout", loginInfo.RepositoryTimeout.ToString());
                SetLoginValue(doc, "user_settings", "parser_timeout", loginInfo.ParserTimeout.ToString());
                SetLoginValue(doc, "user_settings", "check_spelling", loginInfo.TurnOffCheckSpelling.ToString());
                SetLoginValue(doc, "user_settings", "spell_check_dictionary", loginInfo.SpellCheckDictionary);
                SetLoginValue(doc, "user_settings", "hide_deleted_lineage", loginInfo.HideDeletedLineage.ToString());
                SetLoginValue(doc, "user_settings", "scheduler_migration", loginInfo.SchedulerMigrationInfoShown.ToString());
                SetLoginValue(doc, "user_settings", "personal_profiles_removal", loginInfo.PersonalProfilesRemovalInfoShown.ToString());

                //onboardings
                foreach (var onboarding in loginInfo.OnboardingsMapper)
                    SetLoginValue(doc, "onboarding", onboarding.Value, typeof(LoginInfo).GetProperty(onboarding.Key)
                        .GetValue(loginInfo).ToString());

                // When false, session and license_file_data keep the template's empty data
                // elements, so that information is cleared from the rebuilt file.
                if (saveLicenseInformation)
                {
                    //session
                    SetLoginValue(doc, "session", "data", loginInfo.SessionData);

                    // license_information
                    SetLoginValue(doc, "license_file_data", "data", loginInfo.LicenseFileData);
                }

                //save
                using (XmlTextWriter wr = new XmlTextWriter(GetConfPath(), Encoding.UTF8))
                {
                    // The final save goes through an indented UTF-8 writer; it writes the same
                    // document SetLoginValue already saved after each value.
                    wr.Formatting = Formatting.Indented;
                    doc.Save(wr);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Updates only the session and license_file_data values in the existing file, creating the
        /// file first when it is missing. There is no explicit save, because each SetLoginValue
        /// call writes the document itself. Since SetLoginValue swallows its own exceptions, the
        /// result is false only when creating or loading the file throws.
        /// </summary>
        public static bool SetLicenseInfo(LoginInfo loginInfo)
        {
            try
            {
                if (!File.Exists(GetConfPath()))
                    CreateConfFile();

                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());

                //session
                SetLoginValue(doc, "session", "data", loginInfo.SessionData);

                //license_file_data
                SetLoginValue(doc, "license_file_data", "data", loginInfo.LicenseFileData);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a timestamped copy of the configuration file
        /// </summary>
        /// <returns> True if sucesfully created or False if there is a problem with copy </returns>
        public static bool CreateConfFileCopy()
        {
            try
            {
                string folderPath = GetConfFolderPath();
                string filePath = GetConfPath();
                string fileName = Path.GetFileNameWithoutExtension(filePath);
                // Gives names such as BrivitroConnectionInfo_ followed by a 14-digit local
                // timestamp, ending in .xml.
                string newFileName = $"{fileName}_{DateTime.Now:yyyyMMddHHmmss}.xml";
                string copyFilePath = Path.Combine(folderPath, newFileName);
                
                // File.Copy does not overwrite. A second copy within the same second, or a missing
                // source file, throws and the method returns false.
                File.Copy(filePath, copyFilePath);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region Repository Creator (joined from the older copy)
        /// <summary>
        /// Saves connection with repository informations to configuration file.
        /// </summary>
        /// 
        /// <param name="repositoryExists">If repository exists</param>
        public static void SaveLoginValuesInRepositoryCreator(
            bool repositoryExists,
            string host,
            string database,
            string adminLogin,
            string adminAuthenticationType,
            string adminConnectionMode,
            string brivitroLogin,
            string brivitroAuthenticationType,
            string brivitroConnectionMode)
        {
            // Merges repository connection settings into the file, creating it when missing. The
            // stored admin and brivitro logins are read first so that, under
            // WINDOWS_AUTHENTICATION, the stored login is kept instead of the one passed in. When
            // repositoryExists is false, CreateConfFile runs again and may rewrite the file on
            // disk. The values below are still set on the document loaded earlier, and each
            // SetLoginValue saves that document over the file. A false result from CreateConfFile
            // stops the method before any write, and every exception is swallowed.
            try
            {
                if (File.Exists(GetConfPath()) == false)
                {
                    CreateConfFile();
                }
                XmlDocument emptDoc = new XmlDocument();
                emptDoc.Load(GetConfPath());

                string confAdminLogin = GetLoginValue(emptDoc, "admin_panel", "login");
                string confBrivitroLogin = GetLoginValue(emptDoc, "brivitro", "login");

                if (!repositoryExists && !CreateConfFile())
                {
                    return;
                }

                SetLoginValue(emptDoc, "admin_panel", "host", host);
                SetLoginValue(emptDoc, "admin_panel", "database", database);
                // The comparison is exact and case-sensitive; any other text, including a
                // lowercase form, takes the else branch and stores adminLogin.
                if (adminAuthenticationType.Equals("WINDOWS_AUTHENTICATION"))
                {
                    SetLoginValue(emptDoc, "admin_panel", "login", confAdminLogin);
                }
                else
                {
                    SetLoginValue(emptDoc, "admin_panel", "login", adminLogin);
                }
                SetLoginValue(emptDoc, "admin_panel", "authentication_type", adminAuthenticationType.ToString());
                SetLoginValue(emptDoc, "admin_panel", "connection_mode", adminConnectionMode.ToString());

                // Both sections get the same host and database; only login, authentication type
                // and connection mode can differ between them.
                SetLoginValue(emptDoc, "brivitro", "host", host);
                SetLoginValue(emptDoc, "brivitro", "database", database);
                if (brivitroAuthenticationType.Equals("WINDOWS_AUTHENTICATION"))
                {
                    SetLoginValue(emptDoc, "brivitro", "login", confBrivitroLogin);
                }
                else
                {
                    SetLoginValue(emptDoc, "brivitro", "login", brivitroLogin);
                }
                SetLoginValue(emptDoc, "brivitro", "authentication_type", brivitroAuthenticationType);
                SetLoginValue(emptDoc, "brivitro", "connection_mode", brivitroConnectionMode);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Modify 
        /// <summary>
        /// Creates a missing file first, so a first run reads an empty trial email instead of
        /// failing; any exception also yields an empty string.
        /// </summary>
        public static string GetTrialEmailValue()
        {
            try
            {
                if (!File.Exists(GetConfPath()))
                    CreateConfFile();

                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());

                return GetLoginValue(doc, "trial", "email");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the getter, this does not create a missing file: Load throws, the catch returns,
        /// and the email is not stored. On success, SetLoginValue saves the change itself.
        /// </summary>
        public static void SetTrialEmailValue(string email)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());

                SetLoginValue(doc, "trial", "email", email);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Parses window_size text such as {Width=1280, Height=720}. Splitting on the comma gives
        /// {Width=1280 and " Height=720}", and the first digit run of each gives 1280 and 720. An
        /// empty value splits into one part, so size[1] throws. Like a missing file, that yields
        /// the 1024 by 680 default.
        /// </summary>
        public static Size GetWindowSize()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());

                var size = GetLoginValue(doc, "screen", "window_size").Split(',');
                var widthValue = Regex.Match(size[0], @"\d+").Value;
                var heightValue = Regex.Match(size[1], @"\d+").Value;

                // A part containing no digits gives an empty match, which returns the default size
                // instead of failing in int.Parse.
                if (string.IsNullOrEmpty(widthValue) || string.IsNullOrEmpty(heightValue))
                    return new Size(1024, 680);

                return new Size(int.Parse(widthValue), int.Parse(heightValue));
            }
            catch (Exception)
            {
                return new Size(1024, 680);
            }
        }

        /// <summary>
        /// Parses the same way as GetWindowSize but allows a sign, since window positions can be
        /// negative; e.g. {X=-8,Y=-8} gives the point (-8, -8). Returns null rather than a default
        /// when the value is empty or malformed or the file cannot be read.
        /// </summary>
        public static Point? GetWindowLocation()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());

                var size = GetLoginValue(doc, "screen", "window_location").Split(',');
                var xValue = Regex.Match(size[0], @"[-+]?\d+").Value;
                var yValue = Regex.Match(size[1], @"[-+]?\d+").Value;

                if (string.IsNullOrEmpty(xValue) || string.IsNullOrEmpty(yValue))
                    return null;

                // A number too large for int makes int.Parse throw, which also ends in null.
                return new Point(int.Parse(xValue), int.Parse(yValue));
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
        #region Support 

        /// <summary>
        /// The XPath is relative to the document node, so info must be the root element; e.g.
        /// section trial and name email select info/trial/email. A missing element returns an empty
        /// string. This method has no catch, so a null doc or names forming invalid XPath throw to
        /// the caller.
        /// </summary>
        public static string GetLoginValue(XmlDocument doc, string section, string name)
        {
            XmlNode node = doc.SelectSingleNode(@"info/" + section + "/" + name);
            if (node == null)
                return String.Empty;
            else
                return node.InnerText;
        }

        /// <summary>
        /// bool.TryParse accepts True or False in any letter case with surrounding whitespace, as
        /// written by bool.ToString; empty or other text leaves result at false.
        /// </summary>
        internal static bool GetLoginBoolValue(XmlDocument doc, string section, string name)
        {
            bool.TryParse(GetLoginValue(doc, section, name), out bool result);
            return result;
        }

        /// <summary>
        /// Sets one value and immediately saves the whole document to GetConfPath, whichever file
        /// the document was loaded from. A missing element is created under an existing section,
        /// but if the section is missing nothing is changed or saved. All exceptions, including
        /// failed saves, are swallowed, so callers never learn whether the write happened.
        /// </summary>
        private static void SetLoginValue(XmlDocument doc, string section, string name, string value)
        {
            try
            {
                XmlNode node = doc.SelectSingleNode(@"info/" + section + "/" + name);
                if (node == null)
                {
                    node = doc.SelectSingleNode(@"info/" + section);
                    if (node != null)
                    {
                        // CreateElement without a namespace matches the template's unqualified
                        // elements, so later SelectSingleNode lookups on the same path find the
                        // new element.
                        XmlElement child = doc.CreateElement(name);
                        child.InnerText = value;
                        node.AppendChild(child);
                        doc.Save(GetConfPath());
                    }
                }
                else
                {
                    node.InnerText = value;
                    doc.Save(GetConfPath());
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion
    }
}
