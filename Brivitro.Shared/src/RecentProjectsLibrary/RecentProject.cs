/*
 * Describes one recent-project entry that XmlSerializer reads and writes as a "project" element;
 * the members marked XmlIgnore are not stored. Computed properties check whether the stored
 * server, database, login and SSH details are enough to connect, and build the titles shown in the
 * list. IsSameRepository and Equals compare different sets of fields, so which one a caller uses
 * decides whether entries that differ only in port or SSH settings count as duplicates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.Tools.SSH;

namespace Brivitro.Shared.RecentProjectsLibrary
{
    [XmlRoot("project")]
    public class RecentProject
    {
        [XmlIgnore]
        public bool InEditMode { get; set; }
        /// <summary>
        /// Only colours the folder line of DisplayName; it is not stored, so loaders have to set it
        /// again after reading.
        /// </summary>
        [XmlIgnore]
        public Color SubtitleColor { get; set; }

        [XmlAttribute("type")]
        public RepositoryType Type { get; set; }
        [XmlElement("is_password_saved")]
        public bool IsPasswordSaved { get; set; }
        [XmlElement("port")]
        public int? Port { get; set; }
        [XmlElement("ssh_connection")]
        public SSHConnection SSHConnection { get; set; }

        [XmlIgnore]
        public bool HasStandardFiledsCompleted => this.Type == RepositoryType.Local || (!String.IsNullOrWhiteSpace(this.Server) && !String.IsNullOrWhiteSpace(this.Database));

        /// <summary>
        /// Windows authentication skips the login check; other modes need a login, IsPasswordSaved
        /// set and a non-empty Password, so an entry whose password was not saved is never
        /// complete.
        /// </summary>
        [XmlIgnore]
        public bool HasLoginFieldsCompleted => this.Type == RepositoryType.Local || (this.AuthenticationType.Equals("WINDOWS_AUTHENTICATION") || (!String.IsNullOrWhiteSpace(this.Login) && this.IsPasswordSaved && !String.IsNullOrEmpty(Password)));

        /// <summary>
        /// Besides the two checks above, this needs a non-null SSHConnection that reports complete
        /// info; with SSHConnection null the result is false, local projects included.
        /// </summary>
        [XmlIgnore]
        public bool HasCompleteConnectionInfo => HasStandardFiledsCompleted && HasLoginFieldsCompleted ? (SSHConnection?.HasCompleteConnectionInfo ?? false) : false;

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
        /// True only when all six string fields are null or empty; Type, Port and SSHConnection are
        /// not considered.
        /// </summary>
        public bool IsEmpty => String.IsNullOrEmpty(Server) && String.IsNullOrEmpty(Database) && String.IsNullOrEmpty(Login) &&
            String.IsNullOrEmpty(Password) && String.IsNullOrEmpty(AuthenticationType) && String.IsNullOrEmpty(ConnectionMode);

        public string ToolTipText => Type == RepositoryType.Local ? Database ?? "" : null;

        /// <summary>
        /// Local entries give the file name, then "&lt;br&gt;" and the folder wrapped in a color
        /// tag built from SubtitleColor, e.g. "C:\Repos\sales.db" with grey gives
        /// "sales.db&lt;br&gt;&lt;color=128, 128, 128&gt;C:\Repos&lt;/color&gt;"; Repository
        /// entries give "Database@Server", other types an empty string.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string subtitle = string.Empty;
                string title = string.Empty;
                switch (this.Type)
                {
                    case RepositoryType.Local:
                        // Path methods can throw on a malformed path, and then the whole name
                        // becomes an empty string.
                        try
                        {
                            title = Path.GetFileName(this.Database);
                            subtitle = $"<br>" + $"<color={this.SubtitleColor.R}, {this.SubtitleColor.G}, {this.SubtitleColor.B}>{Path.GetDirectoryName(this.Database)}</color>";
                        }
                        catch (Exception)
                        {
                            return string.Empty;
                        }
                        break;
                    case RepositoryType.Repository:
                        title = string.Format("{0}@{1}", this.Database, this.Server);
                        break;
                    default:
                        break;
                }
                return $"{title}{subtitle}";
            }
        }

        public string DisplayNameShort
        {
            get
            {
                string displayName = string.Empty;
                switch (this.Type)
                {
                    case RepositoryType.Local:
                        try
                        {
                            displayName = Path.GetFileName(this.Database);
                        }
                        catch (Exception)
                        {
                            return string.Empty;
                        }
                        break;
                    case RepositoryType.Repository:
                        displayName = string.Format("{0}@{1}", this.Database, this.Server);
                        break;
                    default:
                        break;
                }
                return displayName;
            }
        }

        /// <summary>
        /// Uses the numeric value of Type, so image list positions have to follow the
        /// RepositoryType values.
        /// </summary>
        public int ImageIndex => (int)this.Type;

        /// <summary>
        /// It is read/write with no XmlIgnore, so XmlSerializer writes it as an element named after
        /// the property.
        /// </summary>
        public bool IsFromProtocol { get; set; }

        public RecentProject()
        {
        }

        /// <summary>
        /// Always builds a Repository entry; Login is kept only for authentication other than
        /// "WINDOWS_AUTHENTICATION", and Password only then and with savePassword true, otherwise
        /// both stay empty.
        /// </summary>
        public RecentProject(string database, string server, string login, string authenticationType, string connectionMode,
            int? port, string password, SSHConnection sshConnection, bool savePassword = false, Color? subtitleColor = null)
        {
            this.Type = RepositoryType.Repository;
            this.Database = database;
            this.Server = server;
            this.AuthenticationType = authenticationType;
            this.IsPasswordSaved = savePassword;
            this.Port = port;
            if (!authenticationType.Equals("WINDOWS_AUTHENTICATION"))
            {
                this.Login = login;
                if (savePassword)
                    this.Password = password;
            }
            this.ConnectionMode = connectionMode;
            this.SSHConnection = sshConnection;
            this.SubtitleColor = subtitleColor ?? Color.FromArgb(128, 128, 128);
        }

        /// <summary>
        /// Requires the very same SSHConnection instance: the object casts force a reference
        /// comparison, so two equal but separate connections do not match, while two null ones do.
        /// </summary>
        public bool IsSameRepository(RecentProject anotherProject)
        {
            if (this.Type == anotherProject.Type && this.Server == anotherProject.Server
                && this.Database == anotherProject.Database && this.Port == anotherProject.Port
                && (object)this.SSHConnection == (object)anotherProject.SSHConnection)
                return true;
            return false;
        }

        public void ClearPasswords()
        {
            this.Password = string.Empty;
            this.IsPasswordSaved = false;
            // SSH password and key data are wiped only when SSH is in use; an unused SSHConnection
            // keeps its values.
            if(this.SSHConnection?.UseSSH ?? false)
            {
                this.SSHConnection.Password = SSHConnection.PrivateKey = SSHConnection.PrivateKeyPath = string.Empty;
                this.SSHConnection.IsPasswordSaved = this.SSHConnection.IsCertSaved = false;
            }
        }

        /// <summary>
        /// Looser than IsSameRepository: only Type, Server and Database are compared, so entries
        /// differing in port, login or SSH are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            RecentProject recentConnection = obj as RecentProject;

            return this.Type.Equals(recentConnection.Type) && this.Server.Equals(recentConnection.Server) &&
                this.Database.Equals(recentConnection.Database);
        }

        public override int GetHashCode()
        {
            // XORs the same three fields Equals compares, so equal entries get equal hash codes.
            return (this.Type.GetHashCode() ^ this.Server.GetHashCode() ^ this.Database.GetHashCode());
        }
    }
}
