/*
 * Describes the Tableau data model as a database-class source under the Business Intelligence
 * import folder. Tables are its only filterable object, and import through custom fields is
 * switched on. The identity members and GetFilterObjectTypes are virtual so that
 * TableauReportingSupport can reuse everything else.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class TableauSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Throws as soon as the property is read, where SSRSSupport returns an empty string, so
        /// code that reads ports across source kinds must guard this one.
        /// </summary>
        public string DefaultConnectionPort => throw new NotSupportedException();
        public virtual string FriendlyDisplayName => "Tableau Data Model";
        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Tableau;
        public virtual SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "TABLEAU_DATA";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        public virtual string DocumentationLink => "https://catalog-docs.example/docs/tableau-data?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;
        public override bool HasImportUsingCustomFields => true;

        public virtual FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Table };
        }
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return [];
        }
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return [];
        }

        /// <summary>
        /// Joins the two fields with the SQL || operator and inserts them unquoted. For example,
        /// s.schema and s.name give s.schema || '.' || s.name.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return schemaFieldName + " || '.' || " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotSupportedException();
        }
    }
}
