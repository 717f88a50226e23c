/*
 * Maps the Azure Data Factory connection choice to stored strings and display labels and builds
 * the option set shown for it. The stored strings are the member names taken through nameof, so
 * renaming a member changes what is written and read.
 */
using System.Collections.Generic;

namespace Brivitro.Shared.Enums
{
    public class AzureDataFactoryConnectionType
    {
        #region Azure Data Factory methods
        public enum AzureDataFactoryConnectionTypeEnum
        {
            ARM_FILE,
            AZURE_AUTH
        }

        /// <summary>
        /// Null and unmatched values skip the switch and reach the final return of null.
        /// </summary>
        public static string TypeToStringForDisplay(AzureDataFactoryConnectionTypeEnum? ssisConnectionTypeEnum)
        {
            if (ssisConnectionTypeEnum != null)
            {
                switch (ssisConnectionTypeEnum)
                {
                    case AzureDataFactoryConnectionTypeEnum.ARM_FILE: return "ARM template file";
                    case AzureDataFactoryConnectionTypeEnum.AZURE_AUTH: return "Azure authentication (recommended)";
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new dictionary on each call, keyed by both members, with labels from
        /// TypeToStringForDisplay; AZURE_AUTH is inserted first.
        /// </summary>
        public static Dictionary<AzureDataFactoryConnectionTypeEnum, string> GetAzureDataFactoryConnectionTypes()
        {
            return new Dictionary<AzureDataFactoryConnectionTypeEnum, string>()
            {
                [AzureDataFactoryConnectionTypeEnum.AZURE_AUTH] = TypeToStringForDisplay(AzureDataFactoryConnectionTypeEnum.AZURE_AUTH),
                [AzureDataFactoryConnectionTypeEnum.ARM_FILE] = TypeToStringForDisplay(AzureDataFactoryConnectionTypeEnum.ARM_FILE)
            };
        }


        /// <summary>
        /// Null gives null, and each defined member returns its own name, so ARM_FILE gives
        /// "ARM_FILE".
        /// </summary>
        public static string TypeToString(AzureDataFactoryConnectionTypeEnum? product)
        {
            if (product != null)
            {
                switch (product)
                {
                    case AzureDataFactoryConnectionTypeEnum.ARM_FILE: return nameof(AzureDataFactoryConnectionTypeEnum.ARM_FILE);
                    case AzureDataFactoryConnectionTypeEnum.AZURE_AUTH: return nameof(AzureDataFactoryConnectionTypeEnum.AZURE_AUTH);
                }
            }
            return null;
        }

        /// <summary>
        /// Null or unrecognised text falls back to AZURE_AUTH, the option labelled as recommended,
        /// so parsing never fails.
        /// </summary>
        public static AzureDataFactoryConnectionTypeEnum StringToType(string product)
        {
            switch (product)
            {
                case nameof(AzureDataFactoryConnectionTypeEnum.ARM_FILE): return AzureDataFactoryConnectionTypeEnum.ARM_FILE;
                case nameof(AzureDataFactoryConnectionTypeEnum.AZURE_AUTH): return AzureDataFactoryConnectionTypeEnum.AZURE_AUTH;
                default: return AzureDataFactoryConnectionTypeEnum.AZURE_AUTH;
            }
        }
        #endregion
    }
}
