/*
 * Converts an FTP encryption mode between its enum value, a stored uppercase code and a readable
 * label. StringToType and TypeToString undo each other for the three defined codes. Any other
 * stored code reads back as NoEncryption, and an undefined enum value written out gives null.
 */
namespace Brivitro.Shared.Enums
{
    public static class FTPEncryptionEnum
    {
        public enum FTPEncryption
        {
            NoEncryption,
            Explicit,
            TrustExplicit
        }
        private const string NO_ENCRYPTION = "NOENCRYPTION";
        private const string EXPLICIT = "EXPLICIT";
        private const string TRUST_EXPLICIT = "TRUST_EXPLICIT";
        public static FTPEncryption StringToType(string type)
        {
            switch (type)
            {
                case FTPEncryptionEnum.NO_ENCRYPTION:
                    return FTPEncryption.NoEncryption;
                case FTPEncryptionEnum.EXPLICIT:
                    return FTPEncryption.Explicit;
                case FTPEncryptionEnum.TRUST_EXPLICIT:
                    return FTPEncryption.TrustExplicit;
                // Any other input, null included, maps to NoEncryption. The match is
                // case-sensitive, so "explicit" in lowercase also yields NoEncryption.
                default: return FTPEncryption.NoEncryption;
            }
        }
        public static string TypeToString(FTPEncryption type)
        {
            switch (type)
            {
                case FTPEncryption.NoEncryption:
                    return FTPEncryptionEnum.NO_ENCRYPTION;
                case FTPEncryption.Explicit:
                    return FTPEncryptionEnum.EXPLICIT;
                case FTPEncryption.TrustExplicit:
                    return FTPEncryptionEnum.TRUST_EXPLICIT;
                // Reached only for an integer cast to the enum that matches no member, so no code
                // is produced.
                default: return null;
            }
        }
        public static string TypeToStringForDisplay(FTPEncryption type)
        {
            switch (type)
            {
                case FTPEncryption.NoEncryption:
                    return "No Encryption";
                case FTPEncryption.Explicit:
                    return "TLS/SSL Explicit encryption, require trusted certificate";
                case FTPEncryption.TrustExplicit:
                    return "TLS/SSL Explicit encryption, trust server certificate";
                // For an undefined value, ToString gives its number, e.g. a cast 7 becomes "7".
                default: return type.ToString();
            }
        }
    }
}
