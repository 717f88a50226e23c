using System;

namespace Brivitro.AdministratorConsole.Enums
{
    /// <summary>
    /// How the console's connection to SQL Server is encrypted, with its stored names (the settings file and the
    /// connection-mode lookup's values) and display names.
    /// </summary>
    public static class SqlServerConnectionModeEnum
    {
        public enum SqlServerConnectionMode
        {
            ForceEncryptionRequireTrustedCertificate,
            ForceEncryptionTrustServerCertificate,
            EncryptConnectionIfPossible
        }

        public const SqlServerConnectionMode DefaultMode = SqlServerConnectionMode.EncryptConnectionIfPossible;

        public static string DefaultModeString => TypeToString(DefaultMode);

        public static string TypeToString(SqlServerConnectionMode mode)
        {
            switch (mode)
            {
                case SqlServerConnectionMode.ForceEncryptionRequireTrustedCertificate:
                    return "FORCE_ENCRYPTION_REQUIRE_TRUSTED_CERTIFICATE";
                case SqlServerConnectionMode.ForceEncryptionTrustServerCertificate:
                    return "FORCE_ENCRYPTION_TRUST_SERVER_CERTIFICATE";
                default:
                    return "ENCRYPT_CONNECTION_IF_POSSIBLE";
            }
        }

        public static string TypeToStringForDisplay(SqlServerConnectionMode mode)
        {
            switch (mode)
            {
                case SqlServerConnectionMode.ForceEncryptionRequireTrustedCertificate:
                    return "Force encryption, require trusted certificate";
                case SqlServerConnectionMode.ForceEncryptionTrustServerCertificate:
                    return "Force encryption, trust server certificate";
                default:
                    return "Encrypt connection if possible";
            }
        }

        /// <summary>The mode of a stored name; the default mode for an empty or unknown one.</summary>
        public static SqlServerConnectionMode StringToTypeOrDefault(string value)
        {
            foreach (SqlServerConnectionMode mode in Enum.GetValues(typeof(SqlServerConnectionMode)))
            {
                if (string.Equals(TypeToString(mode), value, StringComparison.OrdinalIgnoreCase))
                    return mode;
            }
            return DefaultMode;
        }

        /// <summary>The stored name of a stored name, or of the default mode for an empty or unknown one.</summary>
        public static string StringParsedOrDefault(string value)
        {
            return TypeToString(StringToTypeOrDefault(value));
        }
    }
}
