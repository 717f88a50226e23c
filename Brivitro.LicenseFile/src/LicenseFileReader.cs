/*
 * Reads a signed license of the form payload.signature from a file or a string, checks the
 * signature over the payload text, then Base64-decodes the payload and deserializes its UTF-8 JSON
 * into a LicenseFileModel. Both entry points run the same steps and publish the model only after
 * all of them succeed. LicenseFileDataContainer pairs a license with a FileLicenseModel for XML
 * serialization.
 */
using System.Security.Cryptography;
using System.Text;
using Brivitro.LicenseShared.Licenses.Models;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.LicenseFile
{
    public partial class LicenseFileReader : ILicenseFileReader
    {
        private const string LICENSE_PUBLIC_KEY = "" +
        "-----BEGIN PUBLIC KEY-----\r\n" +
        "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEA5DSfZB7L/HCwlrZieJH8\r\n" +
        "usnpobBqelUCBd8XkBLAmZ7mQivenJigz7Yy+BJLcIt8U1+BgtXnylUBRM5dDYJe\r\n" +
        "fHDA5KvriupXDYPUj0gL0Z16ydXIBjanVWzAgYgIh6xiOvOaIHxDOD0pwdflA1bz\r\n" +
        "qVws+BkxTzDG02wmnyDb7liprLOppFLtiKol2FDaU8U1n4y5jn2kAIwlHByobaZh\r\n" +
        "zWUAzCweLhT1LNIObtAqYNYYFwfVrVpKmSSJg8Wsjai0H3itSoIv8GU5uGyjMtoT\r\n" +
        "swpqcZjqYaOZLlup2xr29Jxr7lM+G1Ga6Y4onafIge4n8h1At0T1/MW80Wvou2y/\r\n" +
        "7QIDAQAB\r\n" +
        "-----END PUBLIC KEY-----\\n";
        /// <summary>
        /// Left unchanged when a read returns false or throws, so a failed call keeps the
        /// previously loaded license.
        /// </summary>
        public LicenseFileModel LicenseFileModel { get; private set; }

        /// <summary>
        /// Sets the license file data by their content.
        /// </summary>
        /// <param name="content">content.</param>
        /// <returns>Whether the license was verified and read.</returns>
        public bool SetLicenseFileDataByContent(string content)
        {
            // TypeNameHandling.None makes Json.NET ignore $type hints, so the payload cannot
            // choose which .NET types get created.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };

            LicenseFileModel licenseFileData = null;

            // Exactly one dot is accepted: "a.b" splits into two parts, while "abc" or "a.b.c"
            // returns false.
            string[] parts = content.Split('.');
            if (parts.Length != 2) return false;

            string payload = parts[0];
            string signature = parts[1];

            // The signature is checked against the still-encoded payload text, so verification
            // happens before any decoding or parsing.
            if (VerifySignature(payload, signature) != true) return false;

            // Throws FormatException if the payload is not valid Base64; this is not turned into a
            // false return.
            byte[] data = Convert.FromBase64String(payload);

            System.Text.Encoding utf8 = new System.Text.UTF8Encoding();
            string json = utf8.GetString(data);

            // Missing keys marked Required.Always throw JsonSerializationException rather than
            // returning false.
            licenseFileData = JsonConvert.DeserializeObject<LicenseFileModel>(json, settings);

            this.LicenseFileModel = licenseFileData;
            return true;
        }

        /// <summary>
        /// Sets the license file data by their path.
        /// </summary>
        /// <param name="path">License file path.</param>
        /// <returns>Whether the license was verified and read.</returns>
        public bool SetLicenseFileData(string path)
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };

            LicenseFileModel licenseFileData = null;

            // StreamReader reads UTF-8 unless a byte order mark says otherwise; a missing file
            // throws instead of returning false.
            using (StreamReader sr = new StreamReader(path))
            {
                #region Verify license

                // The whole file is split as it is, with nothing trimmed, so a trailing line break
                // stays in the signature part.
                string[] parts = sr.ReadToEnd().Split('.');
                if (parts.Length != 2) return false;

                string payload = parts[0];
                string signature = parts[1];

                if (VerifySignature(payload, signature) != true) return false;

                #endregion

                byte[] data = Convert.FromBase64String(payload);

                System.Text.Encoding utf8 = new System.Text.UTF8Encoding();
                string json = utf8.GetString(data);

                licenseFileData = JsonConvert.DeserializeObject<LicenseFileModel>(json, settings);
            }

            this.LicenseFileModel = licenseFileData;
            return true;
        }
    }

    /// <summary>
    /// One licensed package entry; Users, Package and PackageName must be present and non-null,
    /// while absent subscription times default to 0.
    /// </summary>
    public class FileLicenseModel
    {
        [JsonProperty("modules")]
        public List<ModuleDataResult> Modules { get; set; }

        [JsonProperty("users", Required = Required.Always)]
        public int Users { get; set; }

        [JsonProperty("package", Required = Required.Always)]
        public string Package { get; set; }

        [JsonProperty("package_name", Required = Required.Always)]
        public string PackageName { get; set; }

        [JsonProperty("subscription_end")]
        public long SubscriptionEnd { get; set; }

        [JsonProperty("subscription_start")]
        public long SubscriptionStart { get; set; }
    }

    public class LicenseFileDataContainer
    {
        /// <summary>
        /// XmlSerializer ignores the JsonProperty names, so inside this container the elements take
        /// the C# property names.
        /// </summary>
        [XmlElement]
        public LicenseFileModel LicenseFile { get; set; }
        [XmlElement]
        public FileLicenseModel LastSelectedLicense { get; set; }
    }

    public class LicenseFileModel
    {
        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }

        [JsonProperty("account_id", Required = Required.Always)]
        public int AccountId { get; set; }

        [JsonProperty("account_name", Required = Required.Always)]
        public string AccountName { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("university")]
        public string University { get; set; }

        [JsonProperty("document_date")]
        public long? DocumentDate { get; set; }

        [JsonProperty("document_id")]
        public int DocumentId { get; set; }

        [JsonProperty("created_on", Required = Required.Always)]
        public long CreatedOn { get; set; }

        /// <summary>
        /// Required.Always rejects both a missing key and a JSON null, so despite the nullable type
        /// a successfully read model has a value here and in End.
        /// </summary>
        [JsonProperty("start", Required = Required.Always)]
        public long? Start { get; set; }

        [JsonProperty("end", Required = Required.Always)]
        public long? End { get; set; }

        [JsonProperty("licenses", Required = Required.Always)]
        public List<FileLicenseModel> Licenses { get; set; }
    }
}
