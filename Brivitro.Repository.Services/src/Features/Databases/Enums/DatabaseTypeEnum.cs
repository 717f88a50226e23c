/*
 * Wraps two shared lookups that turn a string into a nullable DatabaseType, one through the shared
 * database support factory and one through SharedDatabaseTypeEnum.
 */
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.Repository.Services.Features.Databases.Enums;
public class DatabaseTypeEnum
{
    public static DatabaseType? GetDatabaseType(string typeValue)
    {
        return DatabaseSupportFactoryShared.GetDatabaseType(typeValue);
    }

    public static DatabaseType? StringToType(string databaseTypeString)
    {
        return SharedDatabaseTypeEnum.StringToType(databaseTypeString);
    }
}
