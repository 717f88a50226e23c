/*
 * Marks Percona Server for MySQL 8.x as a separate database type, replacing only the three
 * identifying values and keeping all other MySQL 8 behaviour it inherits.
 */
namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class PerconaMySql8Support : MySql8Support, Interfaces.IDatabaseSupportShared
    {
        public override string FriendlyDisplayName => "Percona Server for MySQL 8.x";


        public override Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.PerconaMySQL8;

        public override string TypeValue => "PERCONA_MYSQL8";

    }
}
