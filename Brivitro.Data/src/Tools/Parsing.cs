/*
 * Picks the SQL parser for a database type. All four listed types, including full SQL Server and
 * both Azure variants, get the compact-edition parser. Any other value falls back to the base
 * parser.
 */
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Commands.Enums;

namespace Brivitro.Data.Tools
{
    class Parsing
    {
        public static IParsing GetParsing(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.SqlServer:
                case DatabaseType.SqlServerCe:
                case DatabaseType.AzureSQLDatabase:
                case DatabaseType.AzureSQLDataWarehouse:
                    return new Sql.SqlServerCe.Helpers.Parsing();
                default:
                    return new Sql.Base.Helpers.Parsing();
            }
        }
    }
}
