/*
 * Supplies fixed descriptor values and capability flags for the connector type tagged DBT. Its
 * values match DBTCoreSupport apart from the display name, enum type and type value. Only those
 * three members are virtual, so a subclass could rename or retag the type but would share the
 * port, folders, documentation link, flags and filter methods defined here.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class DBTSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort
            => "";

        public virtual string FriendlyDisplayName
            => "dbt (beta)";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.DBT;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue
            => "DBT";
        /// <summary>
        /// The explicit getter builds a new list each time, so the result is never shared between
        /// calls and the caller can modify it freely.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders { get => new List<SharedImportFolderEnum.ImportFolder>
        {
           SharedImportFolderEnum.ImportFolder.ETL
        }; }

        public string DocumentationLink => "https://brivitro.com/docs/dbt?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Overrides the base class so that import-command creation is off for this type.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        /// <summary>
        /// Views are the only object type offered for filtering, and a new array is created for
        /// each call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] {
                FilterObjectTypeEnum.FilterObjectType.View,
            };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
