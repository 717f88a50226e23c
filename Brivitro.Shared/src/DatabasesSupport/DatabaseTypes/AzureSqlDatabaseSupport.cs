/*
 * Builds on SqlServerSupport with Azure identity values, folders and link, no parent objects, and
 * its own filter lists: five object kinds at database level and none at server level. Because
 * these members are overrides, they replace the base versions whether callers hold the base class
 * or the interface.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureSqlDatabaseSupport : SqlServerSupport, IDatabaseSupportShared
{
    public override string FriendlyDisplayName => "Azure SQL Database";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureSQLDatabase;

    public override bool HasParentObjects => false;

    public override string TypeValue => "AZURE_SQL_DATABASE";

    public override List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.Azure
        };

    #region FilterObjectTypes

    /// <summary>
    /// Tables, views, procedures, functions and sequences; any kind the base offers beyond these is
    /// dropped for this type.
    /// </summary>
    public override Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return new[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Function,
            FilterObjectTypeEnum.FilterObjectType.Sequence
        };
    }

    /// <summary>
    /// Empty array, so no object kinds are filtered at server level.
    /// </summary>
    public override Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }

    #endregion

    public override string DocumentationLink =>
        "https://docs.example/docs/microsoft-azure-sql-database?utm_source=App&utm_medium=App";
}
