/*
 * Describes the three ways an SSIS connection is made: two are file based (DTSX and ISPAC) and one
 * is server based, with SERVER as the default. Stored codes parse through StringToType, and
 * StringToTypeOrDefault wraps it so unknown or missing codes fall back to DefaultMode.
 * GetSSISConnectionTypes pairs each mode with its display label, and IsFileConnectionType tells
 * the file modes from the server mode.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Brivitro.Shared.Enums
{
    public static class SSISConnectionTypeEnum
    {
        public enum SSISConnectionType
        {
            DTSX,
            ISPAC,
            SERVER
        }

        /// <summary>
        /// This is a getter rather than a field, and every read yields SERVER.
        /// </summary>
        public static SSISConnectionType DefaultMode { get => SSISConnectionType.SERVER;}

        /// <summary>
        /// Null or an undefined value returns null, not an empty string.
        /// </summary>
        public static string TypeToStringForDisplay(SSISConnectionType? ssisConnectionTypeEnum)
        {
            if (ssisConnectionTypeEnum != null)
            {
                switch (ssisConnectionTypeEnum)
                {
                    case SSISConnectionType.DTSX:
                        return "DTSX package file";
                    case SSISConnectionType.ISPAC:
                        return "ISPAC project deployment file";
                    case SSISConnectionType.SERVER:
                        return "SSIS Server";
                    default:
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a new dictionary on each call, so a caller may change it without affecting later
        /// calls; the labels come from TypeToStringForDisplay.
        /// </summary>
        public static Dictionary<SSISConnectionType, string> GetSSISConnectionTypes()
        {
            return new Dictionary<SSISConnectionType, string>
            {
                {SSISConnectionType.ISPAC, TypeToStringForDisplay(SSISConnectionType.ISPAC) },
                {SSISConnectionType.DTSX, TypeToStringForDisplay(SSISConnectionType.DTSX) },
                {SSISConnectionType.SERVER, TypeToStringForDisplay(SSISConnectionType.SERVER) }
            };
        }

        public static bool IsFileConnectionType(SSISConnectionType ssisConnectionType)
        {
            if (ssisConnectionType == SSISConnectionType.DTSX || ssisConnectionType == SSISConnectionType.ISPAC)
                return true;
            return false;
        }
        /// <summary>
        /// For example, "ISPAC" gives ISPAC, while "ispac", an empty string or null all give
        /// SERVER, because StringToType matches case-sensitively.
        /// </summary>
        public static SSISConnectionType StringToTypeOrDefault(string connectionMode)
        {
            var ssisConnectionType = StringToType(connectionMode);
            if (ssisConnectionType == null)
                return DefaultMode;

            return ssisConnectionType.Value;
        }
        public static SSISConnectionType? StringToType(string connectionMode)
        {
            switch (connectionMode)
            {
                case "DTSX":
                    return SSISConnectionType.DTSX;
                case "ISPAC":
                    return SSISConnectionType.ISPAC;
                case "SERVER":
                    return SSISConnectionType.SERVER;
                default:
                    return null;
            }
        }

    }
}
