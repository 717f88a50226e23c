/*
 * Maps the three SSH authentication modes to and from their upper-case storage codes and to
 * display labels. StringToType and TypeToString are inverses for the three defined codes, so a
 * value written by TypeToString reads back unchanged.
 */
namespace Brivitro.Shared.Enums
{
    public static class SSHAuthModeEnum
    {
        public enum SSHAuthMode
        {
            Password,
            Certificate,
            CertificateWithPassword
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "password" or null yields null rather than a
        /// mode, and the caller must choose a fallback.
        /// </summary>
        public static SSHAuthMode? StringToType(string mode)
        {
            switch (mode)
            {
                case "PASSWORD":
                    return SSHAuthMode.Password;
                case "CERTIFICATE":
                    return SSHAuthMode.Certificate;
                case "CERTIFICATE_WITH_PASSWORD":
                    return SSHAuthMode.CertificateWithPassword;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null, or a value outside the three members, gives null.
        /// </summary>
        public static string TypeToString(SSHAuthMode? mode)
        {
            if (mode != null)
            {
                switch (mode)
                {
                    case SSHAuthMode.Password:
                        return "PASSWORD";
                    case SSHAuthMode.Certificate:
                        return "CERTIFICATE";
                    case SSHAuthMode.CertificateWithPassword:
                        return "CERTIFICATE_WITH_PASSWORD";
                    default:
                        break;
                }
            }

            return null;
        }
        /// <summary>
        /// The parameter is not nullable, and an undefined cast value gives an empty string instead
        /// of null.
        /// </summary>
        public static string TypeToStringForDisplay(SSHAuthMode mode)
        {
            switch (mode)
            {
                case SSHAuthMode.Password:
                    return "Password";
                case SSHAuthMode.Certificate:
                    return "Certificate";
                case SSHAuthMode.CertificateWithPassword:
                    return "Certificate with password";
                default:
                    return string.Empty;
            }
        }

    }
}
