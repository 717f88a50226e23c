/*
 * Carries the settings for one database connection: connection string, SQL file location,
 * assembly, connection type, command timeout and command separator. Derived classes fill the
 * protected setters, and GetSuffix gives a filename suffix only for the configured connection
 * type.
 */
using System;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Configuration
{
    public class ConfigurationDataBase
    {
        public ConfigurationDataBase()
        {
        }

        public ConfigurationDataBase(Type connectionType, string filenameSuffixByConnectionType)
        {
            ConnectionType = connectionType;
            FilenameSuffixByConnectionType = filenameSuffixByConnectionType;
        }

        public string ConnectionString { get; protected set; }
        public string SqlFilesPath { get; protected set; }
        public Assembly Assembly { get; protected set; }
        public Type ConnectionType { get; protected set; }

        /// <summary>
        /// Timeout of commands in seconds.
        /// </summary>
        public int CommandsTimeout { get; set; }

        public string FilenameSuffixByConnectionType { get; protected set; }

        public string CommandsSeparator { get; protected set; }

        /// <summary>
        /// The suffix comes back only on an exact Type match; any other type, including a derived
        /// one, gets an empty string.
        /// </summary>
        public string GetSuffix(Type suffixConnectionType)
        {
            if (ConnectionType != suffixConnectionType)
                return string.Empty;
            return FilenameSuffixByConnectionType;
        }
    }
}
