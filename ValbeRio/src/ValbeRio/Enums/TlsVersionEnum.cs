/*
 * Maps a two-member TLS version enum to and from two string forms: dotted numbers such as "1.2",
 * and member names such as "Tls12", read only by ParamStringToType. Both parsers fall back to
 * GetDefaultTlsVersion on any unrecognized input, null included, so parsing never throws.
 */
using System.Collections.Generic;

namespace ValbeRio.Enums
{
    public static class TlsVersionEnum
    {
        public enum TlsVersion
        {
            Tls11,
            Tls12
        }

        /// <summary>
        /// Reads the dotted form, so "1.0" or an empty string yields Tls12.
        /// </summary>
        public static TlsVersion StringToType(string tlsVersion)
        {
            switch (tlsVersion)
            {
                case "1.1":
                    return TlsVersion.Tls11;
                case "1.2":
                    return TlsVersion.Tls12;
                default:
                    return GetDefaultTlsVersion();
            }
        }

        public static string TypeToString(TlsVersion tlsVersion)
        {
            switch (tlsVersion)
            {
                case TlsVersion.Tls11:
                    return "1.1";
                case TlsVersion.Tls12:
                    return "1.2";
                default:
                    // Reached only for integer values cast to the enum outside its two members.
                    return null;
            }
        }

        public static TlsVersion ParamStringToType(string tlsVersion)
        {
            switch (tlsVersion)
            {
                case "Tls11":
                    return TlsVersion.Tls11;
                case "Tls12":
                    return TlsVersion.Tls12;
                default:
                    return GetDefaultTlsVersion();
            }
        }

        public static Dictionary<TlsVersion, string> GetTlsVersions()
        {
            // Values come from TypeToString, so the dictionary always matches the dotted strings.
            return new Dictionary<TlsVersion, string>() { { TlsVersion.Tls11, TypeToString(TlsVersion.Tls11) }, { TlsVersion.Tls12, TypeToString(TlsVersion.Tls12) } };
        }

        /// <summary>
        /// Shared fallback for both parsers, so changing it changes what unknown input becomes.
        /// </summary>
        public static TlsVersion GetDefaultTlsVersion()
        {
            return TlsVersion.Tls12;
        }
    }
}
