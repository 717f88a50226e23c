/*
 * Describes one recent project, either a file path or a server repository connection, and maps its
 * stored fields to XML elements; XmlSerializer skips get-only properties, and the color and checks
 * carry XmlIgnore. Each constructor sets up one kind. The completeness properties check which
 * connection fields are filled, and Equals with GetHashCode define the identity Recent uses to
 * spot duplicates.
 */
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using RecentProjectsLibrary;

namespace RecentProjectsLibrary
{
public class RecentProject
{
    /// <summary>
    /// Not serialized, so a deserialized project has the default color with R, G and B all zero.
    /// </summary>
    [XmlIgnore]
    public Color SubtitleColor { get; set; }
    [XmlAttribute("type")]
    public RepositoryType Type { get; set; }

    [XmlElement("is_password_saved")]
    public bool IsPasswordSaved { get; set; }

    [XmlElement("port")]
    public int? Port { get; set; }

    [XmlIgnore]
    public bool HasStandardFiledsCompleted => Type == RepositoryType.File ||
                                              (!string.IsNullOrWhiteSpace(Server) &&
                                               !string.IsNullOrWhiteSpace(Database));

    [XmlIgnore]
    public bool HasLoginFieldsCompleted => Type == RepositoryType.File ||
                                           (AuthenticationType.Equals("WINDOWS_AUTHENTICATION") || !string.IsNullOrWhiteSpace(Login) && IsPasswordSaved &&!string.IsNullOrEmpty(Password));

    [XmlIgnore]
    public bool HasCompleteConnectionInfo => HasStandardFiledsCompleted && HasLoginFieldsCompleted;

    /// <summary>
    /// Type, Port and IsPasswordSaved are ignored here.
    /// </summary>
    public bool IsEmpty => 
      string.IsNullOrEmpty(Server) 
      && string.IsNullOrEmpty(Database)
      && string.IsNullOrEmpty(Login) 
      && string.IsNullOrEmpty(Password)
      && string.IsNullOrEmpty(AuthenticationType)
      && string.IsNullOrEmpty(ConnectionMode);

    [XmlElement("server")]
    public string Server { get; set; } = string.Empty;

    [XmlElement("database")]
    public string Database { get; set; } = string.Empty;

    [XmlElement("login")]
    public string Login { get; set; } = string.Empty;

    [XmlElement("password")]
    public string Password { get; set; } = string.Empty;

    [XmlElement("authentication_type")]
    public string AuthenticationType { get; set; } = string.Empty;

    [XmlElement("connection_mode")]
    public string ConnectionMode { get; set; } = string.Empty;

    /// <summary>
    /// Only file projects get a tooltip, the full path; repositories return null.
    /// </summary>
    public string ToolTipText
    {
        get
        {
            switch (Type)
            {
                case RepositoryType.File:
                    return Database ?? "";
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// For a gray file project with Database "data/a.db" this yields "a.db&lt;br&gt;&lt;color=128,
    /// 128, 128&gt;data&lt;/color&gt;".
    /// </summary>
    public string DisplayName
    {
        get
        {
            var subtitle = string.Empty;
            string displayName = "";
            switch (Type)
            {
                case RepositoryType.File:
                    try
                    {
                        displayName = Path.GetFileName(Database);
                        var subtitleColorString =
                            string.Format("<color={0}, {1}, {2}>", SubtitleColor.R, SubtitleColor.G, SubtitleColor.B);
                        subtitle = "<br>" + subtitleColorString + Path.GetDirectoryName(Database) + "</color>";
                    }
                    catch (System.Exception ex)
                    {
                        return string.Empty;
                    }

                    break;

                case RepositoryType.Repository:
                    // For example, database "Sales" on server "db01" gives "Sales@db01"; the port
                    // is not shown.
                    displayName = Database + "@" + Server;
                    break;

                default:
                    break;
            }

            return displayName + subtitle;
        }
    }

    /// <summary>
    /// Same as DisplayName without the colored directory line.
    /// </summary>
    public string DisplayNameShort
    {
        get
        {
            string displayName = string.Empty;
            switch (Type)
            {
                case RepositoryType.File:
                    try
                    {
                        displayName = Path.GetFileName(Database);
                    }
                    catch (System.Exception ex)
                    {
                        return string.Empty;
                    }

                    break;

                case RepositoryType.Repository:
                    displayName = Database + "@" + Server;
                    break;

                default:
                    break;
            }

            return displayName;
        }
    }

    /// <summary>
    /// Relies on enum order: File is 0 and Repository is 1.
    /// </summary>
    public int ImageIndex => (int)Type;

    public RecentProject() { }

    public RecentProject(string database, Color? subtitleColor = null)
    {
        Type = RepositoryType.File;
        Database = database;
        // Without a color the subtitle uses mid-gray 128, 128, 128.
        SubtitleColor = subtitleColor ?? Color.FromArgb(128, 128, 128);
    }

    public RecentProject(string database, string server, string login, string authenticationType, string connectionMode, int? port, string password, bool savePassword = false, Color? subtitleColor = null)
    {
        Type = RepositoryType.Repository;
        Database = database;
        Server = server;
        AuthenticationType = authenticationType;
        IsPasswordSaved = savePassword;
        Port = port;
        // With Windows authentication, login and password stay empty; otherwise the password is
        // stored only when savePassword is true.
        if (!authenticationType.Equals("WINDOWS_AUTHENTICATION"))
        {
            Login = login;
            if (savePassword)
            {
                Password = password;
            }
        }
        ConnectionMode = connectionMode;
        SubtitleColor = subtitleColor ?? Color.FromArgb(128, 128, 128);
    }

    /// <summary>
    /// Unlike Equals, this also compares Port, so the same server and database on different ports
    /// differ.
    /// </summary>
    public bool IsSameRepository(RecentProject anotherProject)
    {
        return Type == anotherProject.Type && Server == anotherProject.Server && Database == anotherProject.Database
               && Port == anotherProject.Port;
    }

    public override bool Equals(object obj)
    {

        // Requires the exact runtime type, so a subclass instance never equals a base instance.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        RecentProject project =obj as RecentProject;

        return Type.Equals(project.Type) && Server.Equals(project.Server) && Database.Equals(project.Database);
    }

    public override int GetHashCode()
    {
        // XORs the same three fields Equals compares, so equal projects share a hash.
        return Type.GetHashCode() ^ Server.GetHashCode() ^ Database.GetHashCode();
    }
}
}
