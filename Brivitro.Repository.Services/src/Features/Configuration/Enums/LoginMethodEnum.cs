/*
 * Converts login methods between a nested enum, short type strings and database codes, throwing
 * NotSupportedException when a value has no mapping.
 */
using Brivitro.Repository.Services.Services;
using System;

namespace Brivitro.Repository.Services.Features.Configuration.Enums
{
    public class LoginMethodEnum : BaseEnumConversions<LoginMethodEnum.Enum>
    {
        /// <summary>
        /// Member order sets the underlying integer values, starting with SqlServer as 0.
        /// </summary>
        public enum Enum
        {
            SqlServer,
            ActiveDirectory,
            LocalWindows,
            Google,
            AzureAD,
            SSOService,
            Code,
        }

        /// <summary>
        /// Maps a method to its short string; SSOService has no case, so like any unlisted value it
        /// reaches the exception.
        /// </summary>
        public static string TypeToString(Enum type)
        {
            switch (type)
            {
                case Enum.ActiveDirectory:
                    return "AD";
                case Enum.LocalWindows:
                    return "LOCAL";
                case Enum.SqlServer:
                    return "REPOUSER";
                case Enum.Google:
                    return "Google";
                case Enum.AzureAD:
                    return "AzureAD";
                case Enum.Code:
                    return "CODE";
            }
            throw new NotSupportedException("Provided login method is not supported.");
        }

        //Get enum from code in database
        public static Enum CodeToEnum(string code)
        {
            switch (code)
            {
                case "AUTHENTICATION_AD":
                    return Enum.ActiveDirectory;
                case "AUTHENTICATION_SSO":
                    return Enum.SSOService;
                case "AUTHENTICATION_SQL":
                    return Enum.SqlServer;
                case "AUTHENTICATION_WINDOWS":
                    return Enum.LocalWindows;
                case "AUTHENTICATION_AZURE_AD":
                    return Enum.AzureAD;
                case "AUTHENTICATION_GOOGLE":
                    return Enum.Google;
                case "AUTHENTICATION_CODE":
                    return Enum.Code;
            }
            throw new NotSupportedException(code);
        }
    }
}
