/*
 * Describes a cube-based analysis source through constant flags and collections: no counting,
 * profiling or data quality, and three filterable kinds. It is offered under two import folders at
 * once. Every member returns a literal or a newly built collection, so the class holds no state
 * and its members can be read in any order.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class SsasMultidimensionalSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "SQL Server Analysis Services (SSAS) Multidimensional (Cubes)";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "SSAS_MULTIDIMENSIONAL";

        /// <summary>
        /// Both Databases and Azure are returned, so the type shows up in either folder; a new list
        /// is built per read.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder> { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.Azure };
        public string DocumentationLink => "https://brivitro.com/docs/analysis-services-multidimensional?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Dimensions, sources and cubes are the filterable kinds here, in place of the table and
        /// view kinds used by relational sources; a fresh array is returned each call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new List<FilterObjectTypeEnum.FilterObjectType>
            {
                FilterObjectTypeEnum.FilterObjectType.Dimension,
                FilterObjectTypeEnum.FilterObjectType.Source,
                FilterObjectTypeEnum.FilterObjectType.Cube
            }.ToArray();
        }

        /// <summary>
        /// Empty arrays, not null: there are no server-level filters, and
        /// GetFilterTypesNotSupportedForCount likewise excludes no kind from counts.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }
        
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotImplementedException();
        }
        
        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
