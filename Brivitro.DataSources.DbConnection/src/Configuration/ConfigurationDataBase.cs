namespace Brivitro.DataSources.DbConnection.Configuration
{
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Configuration of Brivitro.DataSources.DbConnection library.
    /// </summary>
    public class ConfigurationDataBase
    {
        /// <summary>
        /// Copies the library-wide default SQL files path.
        /// </summary>
        public ConfigurationDataBase()
        {
            SqlFilesPath = Configuration.SqlFilesPath;
        }

        public ConfigurationDataBase(string connectionString, int commandsTimeout) : this()
        {
            ConnectionString = connectionString;
            CommandsTimeout = commandsTimeout;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so SqlFilesPath stays null for this
        /// overload.
        /// </summary>
        public ConfigurationDataBase(Type connectionType, string filenameSuffixByConnectionType)
        {
            ConnectionType = connectionType;
            FilenameSuffixByConnectionType = filenameSuffixByConnectionType;
        }

        /// <summary>
        /// Connection string to database.
        /// </summary>
        public string ConnectionString { get; protected set; }

        /// <summary>
        /// Path to SQL files.
        /// </summary>
        public string SqlFilesPath { get; protected set; }

        /// <summary>
        /// Assembly from which source files (SQL) are readed.
        /// </summary>
        public Assembly Assembly { get; protected set; }
        /// <summary>
        /// Connection type.
        /// </summary>
        public Type ConnectionType { get; protected set; }
        /// <summary>
        /// Preparation timeout for database commands.
        /// </summary>
        public int CommandsTimeout { get; set; }

        /// <summary>
        /// Settings suffix attached to file name by type of connection, ex. SqlDataBase by _mssql, OracleDataBase by _oracle.
        /// </summary>
        public string FilenameSuffixByConnectionType { get; protected set; }
        /// <summary>
        /// Separator of SQL queries/command in SQL file.
        /// </summary>
        public string CommandsSeparator { get; protected set; }

        /// <summary>
        /// Suffix applies only when the given type equals ConnectionType exactly; derived types get
        /// an empty string.
        /// </summary>
        public string GetSuffix(Type suffixConnectionType)
        {
            if (ConnectionType != suffixConnectionType)
            {
                return String.Empty;
            }

            return FilenameSuffixByConnectionType;
        }
    }
}
