/*
 * Links configuration keys, which carry fixed numeric values 1 to 5, to the strings used as their
 * stored names, in both directions. Either direction returns null when the input is not known.
 */
namespace Brivitro.Shared.Enums
{
    public static class ConfigurationKey
    {
        public enum ConfigurationKeyEnum
        {
            /// <summary>
            /// The explicit values keep each key's number stable if members are reordered or
            /// inserted.
            /// </summary>
            DATA_PROFILING = 1,
            GUID = 2,
            SAVE_HISTORY_OF_CHANGES = 3,
            PORTAL_CATALOG_CONNECTED = 4,
            PORTAL_URL = 5,
        }


        private const string DATA_PROFILING = "DATA_PROFILING";
        private const string GUID = "GUID";
        private const string SAVE_HISTORY_OF_CHANGES = "SAVE_HISTORY_OF_CHANGES";
        /// <summary>
        /// The two portal keys are stored under WEB_CATALOG names, so for them the enum name and
        /// the stored string differ and nameof cannot replace these constants.
        /// </summary>
        private const string WEB_CATALOG_CONNECTED = "WEB_CATALOG_CONNECTED";
        private const string WEB_CATALOG_URL = "WEB_CATALOG_URL";

        public static string TypeToString(ConfigurationKeyEnum? configurationKeyEnum)
        {
            if (configurationKeyEnum != null)
            {
                switch (configurationKeyEnum)
                {
                    case ConfigurationKeyEnum.DATA_PROFILING: return DATA_PROFILING;
                    case ConfigurationKeyEnum.GUID: return GUID;
                    case ConfigurationKeyEnum.SAVE_HISTORY_OF_CHANGES: return SAVE_HISTORY_OF_CHANGES;
                    case ConfigurationKeyEnum.PORTAL_CATALOG_CONNECTED: return WEB_CATALOG_CONNECTED;
                    case ConfigurationKeyEnum.PORTAL_URL: return WEB_CATALOG_URL;
                }
            }
            return null;
        }

        /// <summary>
        /// Example: "WEB_CATALOG_URL" gives PORTAL_URL, while "PORTAL_URL" matches no case and
        /// gives null.
        /// </summary>
        public static ConfigurationKeyEnum? StringToType(string configurationKeyEnum)
        {
            switch (configurationKeyEnum)
            {
                case DATA_PROFILING: return ConfigurationKeyEnum.DATA_PROFILING;
                case GUID: return ConfigurationKeyEnum.GUID;
                case SAVE_HISTORY_OF_CHANGES: return ConfigurationKeyEnum.SAVE_HISTORY_OF_CHANGES;
                case WEB_CATALOG_CONNECTED: return ConfigurationKeyEnum.PORTAL_CATALOG_CONNECTED;
                case WEB_CATALOG_URL: return ConfigurationKeyEnum.PORTAL_URL;
                default: return null;
            }
        }
    }
}
