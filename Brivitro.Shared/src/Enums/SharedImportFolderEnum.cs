/*
 * Lists the folders that import connectors are grouped under, returns them sorted by name and maps
 * each folder to its display text. Three folders get spelled-out names; the rest show their member
 * name unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public class SharedImportFolderEnum
    {
        public enum ImportFolder
        {
            Databases,
            Files,
            Generic,
            BusinessIntelligence,
            Azure,
            AWS,
            ETL,
            Storage,
            Applications,
            CustomConnectors,
            Catalogs,
        }

        /// <summary>
        /// Sorts by member name, not by declaration order, with the default culture-aware string
        /// comparer; ToList builds the list at once, so it is not re-sorted each time it is
        /// enumerated.
        /// </summary>
        public static IEnumerable<ImportFolder> GetOrderedImportFoldersForImport()
        {
            return Enum.GetValues(typeof(ImportFolder))
                .Cast<ImportFolder>()
                .OrderBy(x => x.ToString())
                .ToList();
        }

        /// <summary>
        /// Only three folders have custom text; any other folder, including one added later, shows
        /// its member name, so ETL displays as "ETL".
        /// </summary>
        public static string GetFriendlyDisplayNameForImport(ImportFolder importFolder)
        {
            switch (importFolder)
            {
                case ImportFolder.BusinessIntelligence:
                    return "Business Intelligence";
                case ImportFolder.AWS:
                    return "Amazon Web Services (AWS)";
                case ImportFolder.CustomConnectors:
                    return "Custom Connectors";
                default:
                    return importFolder.ToString();
            }
        }
    }
}
