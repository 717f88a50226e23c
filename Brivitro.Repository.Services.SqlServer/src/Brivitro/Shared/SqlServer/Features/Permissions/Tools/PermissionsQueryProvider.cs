/*
 * Returns the text of two SQL scripts for permission cache recalculation, each read by its
 * resource path from the assembly that defines ObjectTypesStrategy.
 */
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.Tools;
using System.Reflection;

namespace Brivitro.Shared.SqlServer.Features.Permissions.Tools
{
    public static class PermissionsQueryProvider
    {
        private const string PERMISSION_RECALCULATION_SQL_PATH = "SqlFiles.Permissions.PermissionsCacheRecalculation.sql";
        private const string PERMISSION_AREA_ANCESTORS_CACHE_RECALCULAION_SQL_PATH = "SqlFiles.Permissions.PermissionsAreaAncestorsCacheRecalculation.sql";

        /// <summary>
        /// Nothing is cached in this class, so each call reads the script again through
        /// SQLFileReader.
        /// </summary>
        public static string GetPermissionRecalculationSQL()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetAssembly(typeof(ObjectTypesStrategy)), PERMISSION_RECALCULATION_SQL_PATH);
        }

        public static string GetAreaPermissionAncestorsCacheRecalculationSQL()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetAssembly(typeof(ObjectTypesStrategy)), PERMISSION_AREA_ANCESTORS_CACHE_RECALCULAION_SQL_PATH);
        }
    }
}
