/*
 * Holds SSH tunnel settings for a connection and serializes them to XML and JSON under the same
 * snake_case names. The password and private key are stored as encrypted strings and decrypted on
 * each read with SimpleAES. Auth and cert modes are kept as strings and parsed on demand.
 * HasCompleteConnectionInfo and GetMissingPropertiesMessage apply the same required-field checks,
 * one as a flag and one as a user message. ShouldSerialize methods drop the secrets unless the
 * matching saved flag is set. IsPortAvailable checks local TCP state for a port.
 */
using Brivitro.Settings.Cryptography;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

namespace Brivitro.Shared.Tools.SSH
{
    [XmlRoot("ssh_connection")]
    public class SSHConnection
    {
        [XmlElement("use_ssh")]
        [JsonProperty("use_ssh")]
        public bool UseSSH { get; set; }

        [JsonProperty("host")]
        [XmlElement("host")]
        public string Host { get; set; }

        [JsonProperty("username")]
        [XmlElement("username")]
        public string Username { get; set; }

        [JsonProperty("auth_mode")]
        [XmlElement("auth_mode")]
        public string AuthModeString { get; set; }

        /// <summary>
        /// Parsed from AuthModeString on every read and never serialized itself; the string is the
        /// stored form.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public SSHAuthModeEnum.SSHAuthMode? AuthMode => SSHAuthModeEnum.StringToType(AuthModeString);

        [JsonProperty("password")]
        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// A null or whitespace Password gives an empty string without decryption; otherwise a new
        /// SimpleAES instance decrypts the stored value on each access.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string DecryptedPassword
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Password))
                {
                    var encryption = new SimpleAES();
                    return encryption.DecryptString(Password);
                }
                return string.Empty;
            }
        }

        [JsonProperty("is_password_saved")]
        [XmlElement("is_password_saved")]
        public bool IsPasswordSaved { get; set; }

        [JsonProperty("cert_mode")]
        [XmlElement("cert_mode")]
        public string CertModeString { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public SSHCertModeEnum.SSHCertMode? CertMode => SSHCertModeEnum.StringToType(CertModeString);

        /// <summary>
        /// Same pattern as DecryptedPassword, applied to PrivateKey.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string DecryptedPrivateKey
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(PrivateKey))
                {
                    var encryption = new SimpleAES();
                    return encryption.DecryptString(PrivateKey);
                }
                return string.Empty;
            }
        }

        [JsonProperty("private_key")]
        [XmlElement("private_key")]
        public string PrivateKey { get; set; }

        [JsonProperty("private_key_path")]
        [XmlElement("private_key_path")]
        public string PrivateKeyPath { get; set; }

        [JsonProperty("is_cert_saved")]
        [XmlElement("is_cert_saved")]
        public bool IsCertSaved { get; set; }

        [JsonProperty("service_host")]
        [XmlElement("service_host")]
        public string ServiceHost { get; set; }

        [JsonProperty("service_port")]
        [XmlElement("service_port")]
        public string ServicePort { get; set; }

        [JsonProperty("local_port")]
        [XmlElement("local_port")]
        public string LocalPort { get; set; }

        /// <summary>
        /// Semicolon-joined, e.g. "gate;admin;db;1433;5000"; empty when SSH is off, and ToString
        /// returns this string.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string DisplayString => UseSSH ? $"{Host};{Username};{ServiceHost};{ServicePort};{LocalPort}" : string.Empty;

        [JsonIgnore]
        [XmlIgnore]
        public bool HasCompleteConnectionInfo
        {
            get
            {
                // With SSH off nothing else is required, so the connection counts as complete.
                if (!UseSSH)
                {
                    return true;
                }
                else if (AuthMode == SSHAuthModeEnum.SSHAuthMode.Password || AuthMode == SSHAuthModeEnum.SSHAuthMode.CertificateWithPassword)
                {
                    // Password modes need a non-blank stored Password; the encrypted value is
                    // checked, not the decrypted one.
                    if (string.IsNullOrWhiteSpace(Password))
                    {
                        return false;
                    }
                }

                // Certificate modes need key material that matches CertMode: Path needs
                // PrivateKeyPath, Content needs PrivateKey, and any other CertMode passes.
                // CertificateWithPassword must satisfy both this check and the password check.
                if (AuthMode == SSHAuthModeEnum.SSHAuthMode.Certificate
                    || AuthMode == SSHAuthModeEnum.SSHAuthMode.CertificateWithPassword)
                {
                    if (CertMode == SSHCertModeEnum.SSHCertMode.Path && string.IsNullOrWhiteSpace(PrivateKeyPath))
                    {
                        return false;
                    }
                    else if (CertMode == SSHCertModeEnum.SSHCertMode.Content && string.IsNullOrWhiteSpace(PrivateKey))
                    {
                        return false;
                    }
                }

                // Other auth modes, including a null AuthMode, pass without further checks.
                return true;
            }
        }

        /// <summary>
        /// Mirrors HasCompleteConnectionInfo step for step: null means nothing is missing.
        /// Otherwise it names the first missing item, with the password checked before the key.
        /// Both members must be kept in step when rules change.
        /// </summary>
        public string GetMissingPropertiesMessage()
        {
            if (!UseSSH)
            {
                return null;
            }
            else if (AuthMode == SSHAuthModeEnum.SSHAuthMode.Password || AuthMode == SSHAuthModeEnum.SSHAuthMode.CertificateWithPassword)
            {
                if (string.IsNullOrWhiteSpace(Password))
                {
                    return "SSH Password is required.";
                }
            }
            
            if (AuthMode == SSHAuthModeEnum.SSHAuthMode.Certificate
               || AuthMode == SSHAuthModeEnum.SSHAuthMode.CertificateWithPassword)
            {
                if (CertMode == SSHCertModeEnum.SSHCertMode.Path && string.IsNullOrWhiteSpace(PrivateKeyPath))
                {
                    return "SSH Private Key is required.";
                }
                else if (CertMode == SSHCertModeEnum.SSHCertMode.Content && string.IsNullOrWhiteSpace(PrivateKey))
                {
                    return "SSH Private Key is required.";
                }
            }
            return null;
        }

        public override string ToString()
        {
            return DisplayString;
        }

        public string ToJson()
        {
            // One-line JSON; the password, key and key path are left out when their saved flags
            // are false.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        public static SSHConnection FromJson(string json, bool throwOnError = true)
        {
            try
            {
                // Any exception, from malformed JSON or a type mismatch, reaches the catch below.
                return JsonConvert.DeserializeObject<SSHConnection>(json);
            }
            catch
            {
                // With throwOnError false, failures give null instead of an exception.
                if (throwOnError)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Json.NET calls ShouldSerialize methods by naming pattern, so Password is written only
        /// when IsPasswordSaved is true.
        /// </summary>
        public bool ShouldSerializePassword()
        {
            return IsPasswordSaved;
        }
        
        public bool ShouldSerializePrivateKey()
        {
            return IsCertSaved;
        }
        
        /// <summary>
        /// The key path follows IsCertSaved too, so an unsaved certificate drops both the key
        /// content and its path.
        /// </summary>
        public bool ShouldSerializePrivateKeyPath()
        {
            return IsCertSaved;
        }

        /// <summary>
        /// Check whether a port is available.
        /// </summary>
        /// <param name="portString">Port to check</param>
        /// <returns><c>true</c> if port is available,<c>false</c> otherwise.</returns>
        /// <remarks>
        /// Using a logic from: https://stackoverflow.com/questions/570098/in-c-how-to-check-if-a-tcp-port-is-available
        /// </remarks>
        public static bool IsPortAvailable(string portString)
        {
            // A string that does not parse as an int gives false without looking at the network.
            bool validPort = int.TryParse(portString, out int port);
            return validPort && IsPortAvailable(port);
        }

        private static bool IsPortAvailable(int port)
        {
            bool isAvailable = true;

            try
            {
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

                // Evaluate current system tcp connections. This is the same information provided
                // by the netstat command line application, just in .Net strongly-typed object
                // form.  We will look through the list, and if our port we would like to use
                // in our TcpClient is occupied, we will set isAvailable to false.
                var tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();
                // Only Established connections on this local port mark it taken; connections in
                // other states, such as TimeWait, do not.
                foreach (var info in tcpConnInfoArray.Where(x => x.LocalEndPoint.Port == port))
                {
                    if(info.State == TcpState.Established)
                    {
                        isAvailable = false;
                        break;
                    }    
                }

                var tcpListeners = ipGlobalProperties.GetActiveTcpListeners();

                // Any active listener on the port also makes it unavailable, even with no
                // established connection.
                return isAvailable && tcpListeners.All(x => x.Port != port);
            }
            catch (NetworkInformationException)
            {
                // When network state cannot be read, the port is reported as unavailable rather
                // than free.
                return false;
            }
        }
    }
}
