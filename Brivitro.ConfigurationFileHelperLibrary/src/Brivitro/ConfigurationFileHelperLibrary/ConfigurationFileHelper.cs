/*
 * Reads and writes a per-user XML settings file under the roaming ApplicationData folder, inside a
 * folder named after this assembly's major version. EMPTY_FILE_STRUCTURE is the skeleton for new
 * files. CreateConfFile either rebuilds the file from the newest readable versioned file through
 * PreviousConfigurationHelper or writes that skeleton. The getters and setters load the file into
 * an XmlDocument and go through GetLoginValue and SetLoginValue, which address each value by an
 * info/section/name path. SetLoginValue writes the whole document back to disk on every change, so
 * the set-style methods need no separate save. Most public methods catch exceptions and return a
 * default, empty string or false.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using Brivitro.ConfigurationFileHelperLibrary;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    public static class ConfigurationFileHelper
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly string LITE_KEY = "BLNFPCMFBGJMLJNFGMCOFICMHLOJGIJLJKNMNHFOMNOBLFFGHDHGGKEHIJDPAAMLKIKGKBKNLAJEBIEFGDEOAPDHAMOFCCCGKFPHHCBDIIPCDMJNKKGACDEGMEDEHKEDDOBJDBLCCBIONEDEHPODFEOEKDCCFOEJDOMCDICBJGOCFGDGEJEKFNBKCFENMLKANHKCOPKFCCKAAKFGFMMIEHALAKBIOAGFNGJGDJOGJODHMCPJDJOCJBKFJHPFIJIN";

        /// <summary>
        /// Skeleton for every new file. It has no authentication_type or is_maximized element;
        /// SetLoginValue adds those under their section the first time they are written. The
        /// section elements themselves must stay, because a value whose section is missing is
        /// dropped without notice.
        /// </summary>
        public static readonly string EMPTY_FILE_STRUCTURE =
            "\r\n<info>\r\n" +
            "    <admin_panel>\r\n" +
            "        <host />\r\n" +
            "        <database />\r\n" +
            "        <login />\r\n" +
            "        <windows_auth />\r\n" +
            "        <connection_mode />\r\n" +
            "        <port />\r\n" +
            "    </admin_panel>\r\n" +
            "    <brivitro>\r\n" +
            "        <host />\r\n" +
            "        <database />\r\n" +
            "        <login />\r\n" +
            "        <windows_auth />\r\n" +
            "        <connection_mode />\r\n" +
            "    </brivitro>\r\n" +
            "    <trial>\r\n" +
            "        <trial_used />\r\n" +
            "        <trial_used_expiration_date />\r\n" +
            "        <email />\r\n" +
            "    </trial>\r\n" +
            "    <file>\r\n" +
            "        <path />\r\n" +
            "        <license_key></license_key>\r\n" +
            "    </file>\r\n" +
            "    <path>\r\n" +
            "        <documentation />\r\n" +
            "        <file_repository />\r\n" +
            "    </path>\r\n" +
            "    <screen>\r\n" +
            "        <window_location />\r\n" +
            "        <window_size />\r\n" +
            "    </screen>\r\n" +
            "    <skin>\r\n" +
            "        <name />\r\n" +
            "        <palette />\r\n" +
            "        <is_formatted_fields_light_skin_enabled />\r\n" +
            "    </skin>\r\n" +
            "    <user_settings>\r\n" +
            "        <auto_add_to_module />\r\n" +
            "        <autosave />\r\n" +
            "        <disable_tracking />\r\n" +
            "        <connection_timeout />\r\n" +
            "        <repository_timeout />\r\n" +
            "        <check_spelling />\r\n" +
            "    </user_settings>\r\n" +
            "    <onboarding>\r\n" +
            "        <run />\r\n" +
            "        <import />\r\n" +
            "        <documentation_expand />\r\n" +
            "        <columns_open />\r\n" +
            "        <columns_open_message_close />\r\n" +
            "        <diagram_save />\r\n" +
            "        <data_profiling_buttons_shown />\r\n" +
            "        <data_lineage_shown />\r\n" +
            "    </onboarding>\r\n" +
            "    <session>\r\n" +
            "        <data />\r\n" +
            "    </session>\r\n" +
            "    <license_file_data>\r\n" +
            "        <data />\r\n" +
            "    </license_file_data>\r\n" +
            "</info>";

        private static int VersionMajor
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.Major;
            }
        }

        /// <summary>
        /// Returns path to the xml config file
        /// </summary>
        public static string GetConfPath()
        {
            return GetConfPath(VersionMajor);
        }

        /// <summary>
        /// A null version gives the unversioned folder name; a number n gives "Brivitro n".
        /// </summary>
        public static string GetConfPath(int? version)
        {
            try
            {
                // An unresolved ApplicationData folder gives an empty string instead of an
                // exception, as does any other failure in the catch below.
                string confPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (String.IsNullOrWhiteSpace(confPath))
                {
                    return string.Empty;
                }
                var directoryName = version != null ? $"Brivitro {version}" : "Brivitro";
                // Example: version 7 gives AppData\Roaming\Brivitro 7\BrivitroConnectionInfo.xml,
                // and a null version gives AppData\Roaming\Brivitro\BrivitroConnectionInfo.xml.
                return Path.Combine(confPath, directoryName, "BrivitroConnectionInfo.xml");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns path to the folder of the xml config file
        /// </summary>
        public static string GetConfFolderPath()
        {
            return GetConfFolderPath(VersionMajor);
        }

        public static string GetConfFolderPath(int? version)
        {
            try
            {
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (String.IsNullOrWhiteSpace(folderPath))
                {
                    return string.Empty;
                }
                var directoryName = version != null ? $"Brivitro {version}" : "Brivitro";
                // Joined with a literal backslash rather than Path.Combine; it names the same
                // folder GetConfPath puts the file in, and CreateConfFileCopy writes its backups
                // there.
                return $@"{folderPath}\{directoryName}";
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates configuration with xml extension file in ApplicationData folder for Brivitro purposes. 
        /// </summary>
        /// <returns>True if operation was successful. Otherwise returns false.</returns>
        public static bool CreateConfFile()
        {
            try
            {
                // When a readable versioned file exists, the current file is rebuilt from its
                // values instead of the skeleton. The search starts at the current major version,
                // so an existing readable current file also qualifies and is rewritten from
                // itself, without its session and license data.
                if (PreviousConfigurationHelper.LoadLastVersionConfiguration() == false)
                {
                    // XmlTextWriter fails when the folder does not exist, so the folder is created
                    // first.
                    string directory = Path.GetDirectoryName(GetConfPath());
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    XmlDocument emptDoc = new XmlDocument();
                    emptDoc.LoadXml(EMPTY_FILE_STRUCTURE);
                    // Overwrites any existing file; the indented UTF-8 output puts one element per
                    // line.
                    using (var textWriter = new XmlTextWriter(GetConfPath(), System.Text.Encoding.UTF8))
                    {
                        textWriter.Formatting = Formatting.Indented;
                        emptDoc.Save(textWriter);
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
        /// Builds a fresh document from the skeleton and fills it from loginInfo, so nothing in the
        /// current file survives. Each SetLoginValue call also saves the partly filled document to
        /// the config path, so the file is rewritten many times before the final indented save.
        /// </summary>
        public static bool CreateConfFile(LoginInfo loginInfo, bool saveLicenseInformation)
        {
            try
            {
                string directory = Path.GetDirectoryName(GetConfPath());
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                var emptDoc = new XmlDocument();

                emptDoc.LoadXml(EMPTY_FILE_STRUCTURE);

                SetLoginValue(emptDoc, "admin_panel", "host", loginInfo.AdminHost);
                SetLoginValue(emptDoc, "admin_panel", "database", loginInfo.AdminDatabase);
                SetLoginValue(emptDoc, "admin_panel", "login", loginInfo.AdminLogin);
                // authentication_type is not in the skeleton, so this call adds it to admin_panel;
                // windows_auth stays empty. Every value converted with ToString must be non-null:
                // a null throws, the catch returns false, and the file keeps only the values
                // written so far.
                SetLoginValue(emptDoc, "admin_panel", "authentication_type", loginInfo.AdminAuthenticationType.ToString());
                SetLoginValue(emptDoc, "admin_panel", "connection_mode", loginInfo.AdminConnectionMode.ToString());
                SetLoginValue(emptDoc, "admin_panel", "port", loginInfo.Port);

                SetLoginValue(emptDoc, "brivitro", "host", loginInfo.BrivitroHost);
                SetLoginValue(emptDoc, "brivitro", "database", loginInfo.BrivitroDatabase);
                SetLoginValue(emptDoc, "brivitro", "login", loginInfo.BrivitroLogin);
                SetLoginValue(emptDoc, "brivitro", "authentication_type", loginInfo.AuthenticationType.ToString());
                SetLoginValue(emptDoc, "brivitro", "connection_mode", loginInfo.BrivitroConnectionMode.ToString());

                SetLoginValue(emptDoc, "trial", "trial_used", loginInfo.TrialUsed.ToString());
                // Written as zero-padded year-month-day in the invariant culture, the exact format
                // LoginInfo parses back; a null date passes null.
                SetLoginValue(emptDoc, "trial", "trial_used_expiration_date", loginInfo.TrialUsedExpirationDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                SetLoginValue(emptDoc, "trial", "email", loginInfo.TrialEmail);

                SetLoginValue(emptDoc, "file", "path", loginInfo.ProjectFilePath);
                SetLoginValue(emptDoc, "file", "license_key", loginInfo.ProjectFileLicenseKey);

                SetLoginValue(emptDoc, "path", "documentation", loginInfo.DocumentationPath);
                SetLoginValue(emptDoc, "path", "file_repository", loginInfo.FileRepositoryPath);

                // Point? and Size? format through ToString, e.g. {X=10,Y=20} and {Width=800,
                // Height=600}, which GetWindowLocation and GetWindowSize parse back. A null value
                // writes an empty string.
                SetLoginValue(emptDoc, "screen", "window_location", loginInfo.WindowLocation.ToString());
                SetLoginValue(emptDoc, "screen", "window_size", loginInfo.WindowSize.ToString());
                // is_maximized is also missing from the skeleton and is added under screen here.
                SetLoginValue(emptDoc, "screen", "is_maximized", loginInfo.IsMaximized.ToString());

                SetLoginValue(emptDoc, "skin", "name", loginInfo.SkinName.ToString());
                SetLoginValue(emptDoc, "skin", "palette", loginInfo.SkinPalette.ToString());
                SetLoginValue(emptDoc, "skin", "is_formatted_fields_light_skin_enabled", loginInfo.IsFormattedFieldsLightSkinEnabled.ToString());

                SetLoginValue(emptDoc, "user_settings", "auto_add_to_module", loginInfo.AutoAddToModule.ToString());
                SetLoginValue(emptDoc, "user_settings", "autosave", loginInfo.Autosave.ToString());
                SetLoginValue(emptDoc, "user_settings", "disable_tracking", loginInfo.DisableTracking.ToString());
                SetLoginValue(emptDoc, "user_settings", "connection_timeout", loginInfo.ConnectionTimeout.ToString());
                SetLoginValue(emptDoc, "user_settings", "repository_timeout", loginInfo.RepositoryTimeout.ToString());
                // TurnOffCheckSpelling is stored under check_spelling, and LoginInfo reads it back
                // into the same property.
                SetLoginValue(emptDoc, "user_settings", "check_spelling", loginInfo.TurnOffCheckSpelling.ToString());

                SetLoginValue(emptDoc, "onboarding", "run", loginInfo.OnboardingRun.ToString());
                SetLoginValue(emptDoc, "onboarding", "import", loginInfo.OnboardingImport.ToString());
                SetLoginValue(emptDoc, "onboarding", "documentation_expand", loginInfo.OnboardingDocumentationExpand.ToString());
                SetLoginValue(emptDoc, "onboarding", "columns_open", loginInfo.OnboardingColumnsOpen.ToString());
                SetLoginValue(emptDoc, "onboarding", "columns_open_message_close", loginInfo.OnboardingColumnsOpenMessageClose.ToString());
                SetLoginValue(emptDoc, "onboarding", "diagram_save", loginInfo.OnboardingDiagramSave.ToString());
                SetLoginValue(emptDoc, "onboarding", "data_profiling_buttons_shown", loginInfo.OnboardingDataProfilingButtonsShown.ToString());
                SetLoginValue(emptDoc, "onboarding", "data_lineage_shown", loginInfo.OnboardingDataLineageShown.ToString());

                // With saveLicenseInformation false, the session and license_file_data elements
                // stay empty, so earlier values there are lost.
                if (saveLicenseInformation)
                {
                    SetLoginValue(emptDoc, "session", "data", loginInfo.SessionData);
                    SetLoginValue(emptDoc, "license_file_data", "data", loginInfo.LicenseFileData);

                }

                using (var textWriter = new XmlTextWriter(GetConfPath(), System.Text.Encoding.UTF8))
                {
                    textWriter.Formatting = Formatting.Indented;
                    emptDoc.Save(textWriter);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the file if needed, then changes only the two license-related values;
        /// SetLoginValue saves after each one. Returns true even when a save inside SetLoginValue
        /// failed, because that method swallows its own errors.
        /// </summary>
        public static bool SetLicenseInfo(LoginInfo loginInfo)
        {
            try
            {
                if (File.Exists(GetConfPath()) == false)
                {
                    CreateConfFile();
                }
                XmlDocument emptDoc = new XmlDocument();
                emptDoc.Load(GetConfPath());

                SetLoginValue(emptDoc, "session", "data", loginInfo.SessionData);
                SetLoginValue(emptDoc, "license_file_data", "data", loginInfo.LicenseFileData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates copy of existing configuration with xml extension file in ApplicationData folder for Brivitro purposes. 
        /// </summary>
        /// <returns>True if operation was successful. Otherwise returns false.</returns>
        public static bool CreateConfFileCopy()
        {
            try
            {
                // The backup sits next to the live file and is named with the local time to the
                // second: the base name, an underscore and 14 digits.
                string directory = GetConfFolderPath();
                string filePath = GetConfPath();
                string fileName = Path.GetFileNameWithoutExtension(filePath);
                var path = Path.Combine(directory, fileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
                // File.Copy does not overwrite, so a second copy within the same second, or a
                // missing source file, throws and the method returns false.
                File.Copy(filePath, path);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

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
            try
            {
                if (File.Exists(GetConfPath()) == false)
                {
                    CreateConfFile();
                }
                XmlDocument emptDoc = new XmlDocument();
                emptDoc.Load(GetConfPath());

                // Stored logins are read before anything is rewritten, so that under Windows
                // authentication the previous login text is kept instead of the argument.
                string confAdminLogin = GetLoginValue(emptDoc, "admin_panel", "login");
                string confBrivitroLogin = GetLoginValue(emptDoc, "brivitro", "login");

                // For a new repository the file is recreated first, and the method stops if that
                // fails. The document loaded above stays in memory, and the SetLoginValue calls
                // below save it over the recreated file.
                if (!repositoryExists && !CreateConfFile())
                {
                    return;
                }

                SetLoginValue(emptDoc, "admin_panel", "host", host);
                SetLoginValue(emptDoc, "admin_panel", "database", database);
                // The comparison is exact and case-sensitive; a null authentication type throws,
                // and the method exits silently with nothing written.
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
                // and connection mode differ, and the admin port is left as it was.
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

        public static string GetTrialEmailValue()
        {
            try
            {
                // A missing file is created first, so even a read leaves a file on disk; a missing
                // element or any error gives an empty string.
                if (File.Exists(GetConfPath()) == false)
                {
                    CreateConfFile();
                }
                XmlDocument emptDoc = new XmlDocument();
                emptDoc.Load(GetConfPath());

                string session = GetLoginValue(emptDoc, "trial", "email");
                return session;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static void SetTrialEmailValue(string email)
        {
            try
            {
                // Unlike the getter, this does not create the file; if the file is missing or
                // unreadable, Load throws and the email is not stored.
                XmlDocument emptDoc = new XmlDocument();
                emptDoc.Load(GetConfPath());
                SetLoginValue(emptDoc, "trial", "email", email);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns window dimension from xml config file
        /// </summary>
        public static Size GetWindowSize()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());
                // Example: {Width=800, Height=600} splits at the comma into {Width=800 and
                // Height=600}, and the first digit run of each gives 800 and 600. Empty or
                // comma-free text makes dimensions[1] throw, which lands in the catch and gives
                // the same 1024 by 680 default as an empty match.
                string[] dimensions = GetLoginValue(doc, "screen", "window_size").Split(',');
                string sX = Regex.Match(dimensions[0], @"\d+").Value;
                string sY = Regex.Match(dimensions[1], @"\d+").Value;
                if (sX == "" || sY == "")
                    return new Size(1024, 680);
                return new Size(int.Parse(sX), int.Parse(sY));
            }
            catch (Exception)
            {
                return new Size(1024, 680);
            }
        }

        /// <summary>
        /// Returns window localization from xml config file
        /// </summary>
        public static Point? GetWindowLocation()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetConfPath());
                string[] locations = GetLoginValue(doc, "screen", "window_location").Split(',');
                // The optional sign keeps negative coordinates, e.g. {X=-8,Y=-8} gives (-8, -8).
                // Empty or comma-free text gives null rather than a default point.
                string sX = Regex.Match(locations[0], @"[-+]?\d+").Value;
                string sY = Regex.Match(locations[1], @"[-+]?\d+").Value;
                return !String.IsNullOrEmpty(sX) && !String.IsNullOrEmpty(sY) ? new Point(int.Parse(sX), int.Parse(sY)) : (Point?)null;
            }
            catch (Exception)
            {
                return new Point?();
            }
        }


        /// <summary>
        /// Returns value of chosen section and name in xml config file.
        /// </summary>
        /// <param name="doc">Xml document</param>
        /// <param name="section">Section of xml document</param>
        /// <param name="name">Name of value to look for</param>
        internal static string GetLoginValue(XmlDocument doc, string section, string name)
        {
            // The path is relative to the document node, so info must be the root element. A
            // missing element and an empty one both give an empty string. section and name go into
            // the XPath unescaped, so they must be plain element names.
            var node = doc.SelectSingleNode($"info/{section}/{name}");
            return node != null ? node.InnerText : string.Empty;
        }

        internal static bool GetLoginBoolValue(XmlDocument doc, string section, string name)
        {
            // bool.TryParse accepts True or False in any letter case, matching what bool.ToString
            // writes; anything else, including empty text, leaves value false.
            bool.TryParse(GetLoginValue(doc, section, name), out bool value);
            return value;
        }

        /// <summary>
        /// Saves value of chosen section and name in xml config file.
        /// </summary>
        /// <param name="doc">Xml document</param>
        /// <param name="section">Section of xml document</param>
        /// <param name="name">Name of value to set</param>
        /// <param name="value">Value to be setted</param>
        private static void SetLoginValue(XmlDocument doc, string section, string name, string value)
        {
            try
            {
                // Every successful change saves the whole document to the current version's config
                // path, whichever file doc was loaded from; all errors are swallowed.
                var node = doc.SelectSingleNode($"info/{section}/{name}");
                if (node == null)
                {
                    // if node is null maybe configuration file is from previous Brivitro versions so we generate missing nodes
                    var parentNode = doc.SelectSingleNode($"info/{section}");
                    if (parentNode != null)
                    {
                        var newNode = doc.CreateElement(name);
                        newNode.InnerText = value;
                        parentNode.AppendChild(newNode);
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
            }
        }
    }
}
