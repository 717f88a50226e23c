// Stand-in for SQL Server's client (SqlConnectionStringBuilder), handing on to PostgreSQL: keeps SQL
// Server's keywords and synonyms; SqlConnection maps them to PostgreSQL's (PostgresConnectionString).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        private const string DataSourceKey = "Data Source";
        private const string InitialCatalogKey = "Initial Catalog";
        private const string UserIdKey = "User ID";
        private const string PasswordKey = "Password";
        private const string IntegratedSecurityKey = "Integrated Security";
        private const string ConnectTimeoutKey = "Connect Timeout";
        private const string CommandTimeoutKey = "Command Timeout";
        private const string EncryptKey = "Encrypt";
        private const string TrustServerCertificateKey = "Trust Server Certificate";
        private const string ApplicationNameKey = "Application Name";
        private const string MultipleActiveResultSetsKey = "Multiple Active Result Sets";
        private const string PersistSecurityInfoKey = "Persist Security Info";
        private const string AuthenticationKey = "Authentication";
        private const string PoolingKey = "Pooling";
        private const string MaxPoolSizeKey = "Max Pool Size";
        private const string MinPoolSizeKey = "Min Pool Size";

        // SQL Server's keywords and synonyms, compared without case and spaces.
        private static readonly Dictionary<string, string> keywords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["datasource"] = DataSourceKey, ["server"] = DataSourceKey, ["address"] = DataSourceKey, ["addr"] = DataSourceKey, ["networkaddress"] = DataSourceKey,
            ["initialcatalog"] = InitialCatalogKey, ["database"] = InitialCatalogKey,
            ["userid"] = UserIdKey, ["uid"] = UserIdKey, ["user"] = UserIdKey,
            ["password"] = PasswordKey, ["pwd"] = PasswordKey,
            ["integratedsecurity"] = IntegratedSecurityKey, ["trusted_connection"] = IntegratedSecurityKey,
            ["connecttimeout"] = ConnectTimeoutKey, ["connectiontimeout"] = ConnectTimeoutKey, ["timeout"] = ConnectTimeoutKey,
            ["commandtimeout"] = CommandTimeoutKey,
            ["encrypt"] = EncryptKey,
            ["trustservercertificate"] = TrustServerCertificateKey,
            ["applicationname"] = ApplicationNameKey, ["app"] = ApplicationNameKey,
            ["multipleactiveresultsets"] = MultipleActiveResultSetsKey,
            ["persistsecurityinfo"] = PersistSecurityInfoKey,
            ["authentication"] = AuthenticationKey,
            ["pooling"] = PoolingKey, ["maxpoolsize"] = MaxPoolSizeKey, ["minpoolsize"] = MinPoolSizeKey,
        };

        public SqlConnectionStringBuilder()
        {
        }

        public SqlConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string DataSource { get => GetString(DataSourceKey); set => base[DataSourceKey] = value; }

        public string InitialCatalog { get => GetString(InitialCatalogKey); set => base[InitialCatalogKey] = value; }

        public string UserID { get => GetString(UserIdKey); set => base[UserIdKey] = value; }

        public string Password { get => GetString(PasswordKey); set => base[PasswordKey] = value; }

        public bool IntegratedSecurity { get => GetBool(IntegratedSecurityKey, false); set => base[IntegratedSecurityKey] = value; }

        public int ConnectTimeout { get => GetInt(ConnectTimeoutKey, 15); set => base[ConnectTimeoutKey] = value; }

        public int CommandTimeout { get => GetInt(CommandTimeoutKey, 30); set => base[CommandTimeoutKey] = value; }

        public bool Encrypt { get => GetBool(EncryptKey, false); set => base[EncryptKey] = value; }

        public bool TrustServerCertificate { get => GetBool(TrustServerCertificateKey, false); set => base[TrustServerCertificateKey] = value; }

        public string ApplicationName { get => GetString(ApplicationNameKey); set => base[ApplicationNameKey] = value; }

        public bool MultipleActiveResultSets { get => GetBool(MultipleActiveResultSetsKey, false); set => base[MultipleActiveResultSetsKey] = value; }

        public bool PersistSecurityInfo { get => GetBool(PersistSecurityInfoKey, false); set => base[PersistSecurityInfoKey] = value; }

        public bool Pooling { get => GetBool(PoolingKey, true); set => base[PoolingKey] = value; }

        public int MaxPoolSize { get => GetInt(MaxPoolSizeKey, 100); set => base[MaxPoolSizeKey] = value; }

        public int MinPoolSize { get => GetInt(MinPoolSizeKey, 0); set => base[MinPoolSizeKey] = value; }

        /// <summary>Written as SQL Server writes it, e.g. "Active Directory Password".</summary>
        public SqlAuthenticationMethod Authentication
        {
            get
            {
                string text = GetString(AuthenticationKey).Replace(" ", string.Empty);
                // Text that names no method gives NotSpecified here; SqlClient rejects an invalid
                // Authentication value with ArgumentException.
                return Enum.TryParse(text, true, out SqlAuthenticationMethod method) ? method : SqlAuthenticationMethod.NotSpecified;
            }
            set => base[AuthenticationKey] = Regex.Replace(value.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
        }

        public override object this[string keyword]
        {
            get => base[Canonical(keyword)];
            set => base[Canonical(keyword)] = value;
        }

        public override bool ContainsKey(string keyword) => base.ContainsKey(Canonical(keyword));

        public override bool Remove(string keyword) => base.Remove(Canonical(keyword));

        public override bool ShouldSerialize(string keyword) => base.ShouldSerialize(Canonical(keyword));

        public override bool TryGetValue(string keyword, out object value) => base.TryGetValue(Canonical(keyword), out value);

        private static string Canonical(string keyword)
        {
            if (keyword == null)
            {
                throw new ArgumentNullException(nameof(keyword));
            }
            // A keyword not in the table is kept under its own name; SqlClient throws
            // ArgumentException for a keyword it does not support.
            return keywords.TryGetValue(keyword.Replace(" ", string.Empty), out string canonical) ? canonical : keyword;
        }

        private string GetString(string key) => base.TryGetValue(key, out object value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : string.Empty;

        private int GetInt(string key, int defaultValue)
        {
            string text = GetString(key);
            return text.Length == 0 ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private bool GetBool(string key, bool defaultValue)
        {
            // Values are checked only when read, so a bad one throws here (or FormatException from
            // GetInt) rather than when it is set, as in SqlClient.
            switch (GetString(key).Trim().ToLowerInvariant())
            {
                case "":
                    return defaultValue;
                case "true":
                case "yes":
                case "sspi":
                case "mandatory":
                case "strict":
                    return true;
                case "false":
                case "no":
                case "optional":
                    return false;
                default:
                    throw new ArgumentException("Invalid value for key '" + key + "'.");
            }
        }
    }
}
