/*
 * Converts the two SSH certificate modes, Path and Content, between enum values, upper-case codes
 * and display labels, following the same pattern as the SSH authentication modes.
 */
namespace Brivitro.Shared.Enums
{
    public static class SSHCertModeEnum
    {
        public enum SSHCertMode
        {
            Path,
            Content
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and any other string, including null, returns null
        /// so callers can tell a missing mode from a valid one.
        /// </summary>
        public static SSHCertMode? StringToType(string mode)
        {
            switch (mode)
            {
                case "PATH":
                    return SSHCertMode.Path;
                case "CONTENT":
                    return SSHCertMode.Content;
                default:
                    return null;
            }
        }

        public static string TypeToString(SSHCertMode? mode)
        {
            if (mode != null)
            {
                switch (mode)
                {
                    case SSHCertMode.Path:
                        return "PATH";
                    case SSHCertMode.Content:
                        return "CONTENT";
                    default:
                        break;
                }
            }

            return null;
        }
        /// <summary>
        /// The labels are the member names, and an undefined value gives an empty string.
        /// </summary>
        public static string TypeToStringForDisplay(SSHCertMode mode)
        {
            switch (mode)
            {
                case SSHCertMode.Path:
                    return "Path";
                case SSHCertMode.Content:
                    return "Content";
                default:
                    return string.Empty;
            }
        }

    }
}
