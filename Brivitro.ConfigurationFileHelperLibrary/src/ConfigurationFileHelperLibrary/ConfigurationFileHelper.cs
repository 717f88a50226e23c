/*
 * Keeps connection and trial details in an XML file under the user's application data folder and
 * moves them between that file and a LoginInfo object. The two CreateConfFile overloads build the
 * file from a fixed template, one left blank and one filled from a LoginInfo. SaveLoginValues
 * loads the existing file and updates host, database, login and Windows-auth flag for two
 * sections. Every read and write goes through an XPath of the form info/section/name.
 * SetLoginValue saves the whole document after each single change, so one operation rewrites the
 * file many times.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Principal;

namespace ConfigurationFileHelperLibrary
{
    /// <summary>
    /// Plain holder for three groups of settings: the admin panel connection, the main application
    /// connection and trial contact details, which CreateConfFile(LoginInfo, LoginInfo) writes to
    /// the file.
    /// </summary>
    public class LoginInfo
    {
        /// <summary>
        /// Starts every string as empty rather than null, so reads from a default instance yield
        /// empty strings.
        /// </summary>
        public LoginInfo()
        {
            AdminLogin = String.Empty;
            AdminDatabase = String.Empty;
            AdminHost = String.Empty;
            AdminWindowsAuth = false;
            BrivitroLogin = String.Empty;
            BrivitroDatabase = String.Empty;
            BrivitroHost = String.Empty;
            BrivitroWindowsAuth = false;
            TrialName = String.Empty;
            TrialEmail = String.Empty;
            TrialPosition = String.Empty;
            TrialCompany = String.Empty;
        }
        public LoginInfo(
            String adminLogin, String adminDatabase, String adminHost, Boolean adminWindowsAuth,
            String brivitroLogin, String brivitroDatabase, String brivitroHost, Boolean brivitroWindowsAuth,
            String trialName, String trialEmail, String trialPosition, String trialCompany)
        {
            AdminLogin = adminLogin;
            AdminDatabase = adminDatabase;
            AdminHost = adminHost;
            AdminWindowsAuth = adminWindowsAuth;
            BrivitroLogin = brivitroLogin;
            BrivitroDatabase = brivitroDatabase;
            BrivitroHost = brivitroHost;
            BrivitroWindowsAuth = brivitroWindowsAuth;
            TrialName = trialName;
            TrialEmail = trialEmail;
            TrialPosition = trialPosition;
            TrialCompany = trialCompany;
        }

        /// <summary>
        /// Copies each of the twelve properties into a new instance; since strings are immutable
        /// and the rest are booleans, setting a property on the copy never changes the original.
        /// </summary>
        public LoginInfo Clone()
        {
            return new LoginInfo(
                this.AdminLogin, this.AdminDatabase, this.AdminHost, this.AdminWindowsAuth,
                this.BrivitroLogin, this.BrivitroDatabase, this.BrivitroHost, this.BrivitroWindowsAuth,
                this.TrialName, this.TrialEmail, this.TrialPosition, this.TrialCompany);
        }

        public String AdminLogin { get; set; }
        public String AdminDatabase { get; set; }
        public String AdminHost { get; set; }
        public Boolean AdminWindowsAuth { get; set; }
        public String BrivitroLogin { get; set; }
        public String BrivitroDatabase { get; set; }
        public String BrivitroHost { get; set; }
        public Boolean BrivitroWindowsAuth { get; set; }
        public String TrialName { get; set; }
        public String TrialEmail { get; set; }
        public String TrialPosition { get; set; }
        public String TrialCompany { get; set; }

        /// <summary>
        /// Gives the name to connect with: under Windows authentication the stored AdminLogin is
        /// ignored and the name of the identity running the process is returned instead.
        /// </summary>
        public String AdminRealLogin {
            get
            {
                if (AdminWindowsAuth)
                    return WindowsIdentity.GetCurrent().Name;
                else
                    return AdminLogin;
            }
        }

        public String BrivitroRealLogin {
            get
            {
                // Same as AdminRealLogin, but keyed on BrivitroWindowsAuth.
                if (BrivitroWindowsAuth)
                    return WindowsIdentity.GetCurrent().Name;
                else
                    return BrivitroLogin;
            }
        }
    }

    /// <summary>
    /// Static helpers whose only shared state is CONF_PATH, which every read and write looks up at
    /// call time.
    /// </summary>
    public static class ConfigurationFileHelper
    {
        /// <summary>
        /// This is evaluated once, when the type is first used. If the "appdata" variable is unset,
        /// the null concatenates as an empty string and the path becomes rooted at "\Brivitro 4".
        /// </summary>
        public static string CONF_PATH = Environment.GetEnvironmentVariable("appdata") + "\\Brivitro 4\\BrivitroConnectionInfo.xml";

        /// <summary>
        /// Writes a blank template to CONF_PATH, replacing any file already there, and returns
        /// true; any exception, such as an access error or an unusable path, yields false instead
        /// of propagating.
        /// </summary>
        public static Boolean CreateConfFile()
        {
            try
            {
                // Check if the catalog exists/has to be created
                string appDataFolder = Environment.GetEnvironmentVariable("appdata") + "\\Brivitro 4";
                // Without the folder, the writer below would throw and the method would return
                // false.
                if (!Directory.Exists(appDataFolder))
                    Directory.CreateDirectory(appDataFolder);

                XmlDocument doc = new XmlDocument();
                // A default XmlDocument drops whitespace-only text, so the elements spread over
                // two lines load as empty, just like the one-line ones.
                doc.LoadXml(@"
                        <info>
                          <admin_panel>
	                        <host></host>
	                        <database></database>
	                        <login></login>
	                        <windows_auth></windows_auth>
                          </admin_panel>
                          <brivitro>
	                        <host>
	                        </host>
	                        <database>
	                        </database>
	                        <login>
	                        </login>
	                        <windows_auth>
	                        </windows_auth>
                          </brivitro>
                          <trial>
                            <name>
                            </name>
	                        <email>
	                        </email>
	                        <position>
	                        </position>
	                        <company>
	                        </company>
                          </trial>
                        </info>");
                // The using block flushes and closes the file, so a later Load sees complete
                // content.
                using (XmlTextWriter writer = new XmlTextWriter(CONF_PATH, Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    doc.Save(writer);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the same template, fills it from loginInfo, with the brivitro section optionally
        /// taken from oldLoginInfo, and writes it to CONF_PATH. A null loginInfo throws on the
        /// first property read, after the folder check, and the method returns false.
        /// </summary>
        public static Boolean CreateConfFile(LoginInfo loginInfo, LoginInfo oldLoginInfo = null)
        {
            try
            {
                // Check if the catalog exists/has to be created
                string appDataFolder = Environment.GetEnvironmentVariable("appdata") + "\\Brivitro 4";
                if (!Directory.Exists(appDataFolder))
                    Directory.CreateDirectory(appDataFolder);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(@"
                        <info>
                          <admin_panel>
                            <host></host>
                            <database></database>
                            <login></login>
                            <windows_auth></windows_auth>
                          </admin_panel>
                          <brivitro>
                            <host>
                            </host>
                            <database>
                            </database>
                            <login>
                            </login>
                            <windows_auth>
                            </windows_auth>
                          </brivitro>
                          <trial>
                            <name>
                            </name>
	                        <email>
	                        </email>
	                        <position>
	                        </position>
	                        <company>
	                        </company>
                          </trial>
                        </info>");

                // Each SetLoginValue call also saves the partly filled document to CONF_PATH, so
                // if a later step throws, the file keeps the values set up to that point.
                SetLoginValue(doc, "admin_panel", "host", loginInfo.AdminHost);
                SetLoginValue(doc, "admin_panel", "database", loginInfo.AdminDatabase);
                SetLoginValue(doc, "admin_panel", "login", loginInfo.AdminLogin);
                // Booleans are stored through ToString, which writes True or False.
                SetLoginValue(doc, "admin_panel", "windows_auth", loginInfo.AdminWindowsAuth.ToString());

                // When an old LoginInfo is given, the brivitro section is written from it instead
                // of loginInfo. That lets the admin and trial values change while the main-app
                // connection stays as it was.
                if (oldLoginInfo == null)
                {
                    SetLoginValue(doc, "brivitro", "host", loginInfo.BrivitroHost);
                    SetLoginValue(doc, "brivitro", "database", loginInfo.BrivitroDatabase);
                    SetLoginValue(doc, "brivitro", "login", loginInfo.BrivitroLogin);
                    SetLoginValue(doc, "brivitro", "windows_auth", loginInfo.BrivitroWindowsAuth.ToString());
                }
                else
                {
                    SetLoginValue(doc, "brivitro", "host", oldLoginInfo.BrivitroHost);
                    SetLoginValue(doc, "brivitro", "database", oldLoginInfo.BrivitroDatabase);
                    SetLoginValue(doc, "brivitro", "login", oldLoginInfo.BrivitroLogin);
                    SetLoginValue(doc, "brivitro", "windows_auth", oldLoginInfo.BrivitroWindowsAuth.ToString());
                }

                SetLoginValue(doc, "trial", "name", loginInfo.TrialName);
                SetLoginValue(doc, "trial", "email", loginInfo.TrialEmail);
                SetLoginValue(doc, "trial", "position", loginInfo.TrialPosition);
                SetLoginValue(doc, "trial", "company", loginInfo.TrialCompany);



                // This final write repeats the saves done inside SetLoginValue, but through an
                // indented UTF-8 writer, so the file ends in this layout.
                using (XmlTextWriter writer = new XmlTextWriter(CONF_PATH, Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    doc.Save(writer);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Save the login information
        // Checks if the Config file exists
        public static void SaveLoginValues(
            bool repositoryExists,
            string host,
            string database,
            string adminLogin, bool adminWindowsAuth,
            string brivitroLogin, bool brivitroWindowsAuth)
        {
            // Exceptions anywhere below are swallowed, and the method returns nothing, so callers
            // get no signal when nothing was saved.
            try
            {
                // The result of this call is ignored; if the file still cannot be created,
                // doc.Load throws and the catch ends the method.
                if (!File.Exists(CONF_PATH))
                {
                    CreateConfFile();
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(CONF_PATH);

                // The stored logins are read before any change so they can be written back when
                // Windows authentication is chosen.
                String previousAdminLogin = GetLoginValue(doc, "admin_panel", "login");
                String previousBrivitroLogin = GetLoginValue(doc, "brivitro", "login");

                // Only if the repository exists or was created properly
                if (repositoryExists || CreateConfFile())
                {
                    //ADMIN
                    SetLoginValue(doc, "admin_panel", "host", host);
                    // Reaching here with repositoryExists false means CreateConfFile has just
                    // replaced the file with the blank template, but doc still holds the content
                    // loaded above, so each save below writes that earlier content back along with
                    // the new values. If that call returns false, no section is updated.
                    SetLoginValue(doc, "admin_panel", "database", database);
                    // With Windows authentication, adminLogin is not used; the earlier login is
                    // written back, so it stays in the file while the flag is True.
                    if (adminWindowsAuth)
                    {
                        SetLoginValue(doc, "admin_panel", "login", previousAdminLogin);
                    }
                    else
                    {
                        SetLoginValue(doc, "admin_panel", "login", adminLogin);
                    }
                    SetLoginValue(doc, "admin_panel", "windows_auth", adminWindowsAuth.ToString());

                    //BRIVITRO
                    SetLoginValue(doc, "brivitro", "host", host);
                    // Both sections receive the same host and database, and only the logins and
                    // flags differ; the trial section is left as loaded.
                    SetLoginValue(doc, "brivitro", "database", database);
                    if (brivitroWindowsAuth)
                    {
                        SetLoginValue(doc, "brivitro", "login", previousBrivitroLogin);
                    }
                    else
                    {
                        SetLoginValue(doc, "brivitro", "login", brivitroLogin);
                    }
                    SetLoginValue(doc, "brivitro", "windows_auth", brivitroWindowsAuth.ToString());
                }
            }
            catch (Exception)
            {

            }
            
        }

        /// <summary>
        /// Returns the inner text of the first element matching info/section/name, or an empty
        /// string when nothing matches, so a file missing a field reads the same as a blank one.
        /// For example, section brivitro and name host select info/brivitro/host.
        /// </summary>
        public static string GetLoginValue(XmlDocument doc, string section, string name)
        {
            StringBuilder xpaths = new StringBuilder();
            xpaths.AppendFormat("info/{0}/{1}", section, name);
            XmlNode node = doc.SelectSingleNode(xpaths.ToString());
            if (node == null)
            {
                return String.Empty;
            }
            return node.InnerText;
        }

        /// <summary>
        /// Sets the text of info/section/name and at once saves the whole document to CONF_PATH,
        /// whatever file doc was loaded from; a missing element leaves both the document and the
        /// file unchanged.
        /// </summary>
        static void SetLoginValue(XmlDocument doc, string section, string name, string value)
        {
            StringBuilder xpaths = new StringBuilder();
            xpaths.AppendFormat("info/{0}/{1}", section, name);
            XmlNode node = doc.SelectSingleNode(xpaths.ToString());
            if (node == null)
            {
                return;
            }
            // Assigning InnerText replaces any child content of the element with a single text
            // node, escaping markup characters in value.
            node.InnerText = value;
            // Saving here means a run of N calls writes the file N times; if one save throws, the
            // values set so far stay in memory but the file keeps only the earlier saves.
            doc.Save(CONF_PATH);
        }
    }
}
