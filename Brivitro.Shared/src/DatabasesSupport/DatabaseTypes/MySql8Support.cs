/*
 * Identifies MySQL 8.x as its own database type by overriding the display name, enum value and
 * type string; all other behaviour comes from the MySQL support it extends.
 */
namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{

    class MySql8Support : MySqlSupport, Interfaces.IDatabaseSupportShared
    {

        public override string FriendlyDisplayName => "MySQL 8.x";
      
        public override Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.MySQL8;

        public override string TypeValue => "MYSQL8";
        
    }
}
