/*
 * Maps a database kind between its enum value, an upper-case storage key, a display name, a
 * default port and a general family. Each static method takes a nullable value and returns null or
 * an empty string for null or unmatched input, so callers must check that result. StringToType and
 * TypeToString are inverses over the four keys, so a key written by one reads back through the
 * other.
 */
namespace ValbeRio.Classes
{
    /// <summary>
    /// Represents class fot working with <see cref="DatabaseType">DatabaseType</see>
    /// </summary>
    public class DatabaseTypeEnum
    {
        #region Types

        /// <summary>
        /// Available Database types
        /// </summary>
        public enum DatabaseType
        {
            /// <summary>
            /// Numbering starts at 1, so a default value of 0 matches no case in the methods below
            /// and gets their null or empty result.
            /// </summary>
            SqlServer = 1,
            Oracle = 2,
            SqlServer_2000 = 3,
            MySQL = 4
        }

        #endregion

        #region Methods

        public static string GetDefaultPort(DatabaseType? databaseType)
        {
            if (databaseType != null)
            {
                switch (databaseType)
                {
                    case DatabaseType.Oracle:
                        return "1521";
                    case DatabaseType.MySQL:
                        return "3306";
                }
            }
            // SqlServer, SqlServer_2000 and null all reach here, so the caller gets an empty
            // string rather than a port for them.
            return string.Empty;
        }

        public static DatabaseType? ToTypeGeneral(DatabaseType? databaseType)
        {
            if (databaseType != null)
            {
                switch (databaseType)
                {
                    case DatabaseType.Oracle: return DatabaseType.Oracle;
                    case DatabaseType.SqlServer:
                    // Both SQL Server kinds fold into SqlServer, so code that branches only on the
                    // family needs no 2000 case. Oracle and MySQL map to themselves.
                    case DatabaseType.SqlServer_2000: return DatabaseType.SqlServer;
                    case DatabaseType.MySQL: return DatabaseType.MySQL;
                }
            }
            return null;
        }

        public static DatabaseType? StringToType(string databaseTypeString)
        {
            // Matching is exact and case-sensitive: "SQLSERVER" gives SqlServer, while "SqlServer"
            // or a null string falls to the default and returns null.
            switch (databaseTypeString)
            {
                case "SQLSERVER": return DatabaseType.SqlServer;
                case "SQLSERVER_2000": return DatabaseType.SqlServer_2000;
                case "ORACLE": return DatabaseType.Oracle;
                case "MYSQL": return DatabaseType.MySQL;
                default:
                    break;
            }
            return null;
        }

        public static string TypeToString(DatabaseType? databaseType)
        {
            if (databaseType != null)
                switch (databaseType)
                {
                    case DatabaseType.SqlServer: return "SQLSERVER";
                    case DatabaseType.SqlServer_2000: return "SQLSERVER_2000";
                    case DatabaseType.Oracle: return "ORACLE";
                    case DatabaseType.MySQL: return "MYSQL";
                };
            return null;
        }
        public static string TypeToStringForDisplay(DatabaseType? databaseType)
        {
            if (databaseType != null)
                switch (databaseType)
                {
                    case DatabaseType.SqlServer: return "SQL Server";
                    case DatabaseType.SqlServer_2000: return "SQL Server 2000";
                    case DatabaseType.Oracle: return "Oracle";
                    case DatabaseType.MySQL: return "MySQL";
                };
            return null;
        }

        #endregion
    }
}
