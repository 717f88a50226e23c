/*
 * Supplies PostgreSQL settings and SQL fragments to the shared layer as constants, on top of
 * DatabaseSupportSharedBase. The virtual members let a subclass change the name, type, type value,
 * folders, link and profiling flag, while the port, class, counter and dialect stay fixed. No
 * member keeps state.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PostgreSqlSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        #region Properties
        public string DefaultConnectionPort => "5432";
        public virtual string FriendlyDisplayName => "PostgreSQL";
        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.PostgreSQL;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "POSTGRESQL";
        /// <summary>
        /// Builds a new three-folder list on every read, so changes that callers make are never
        /// shared.
        /// </summary>
        public virtual List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
           new()
           {
                SharedImportFolderEnum.ImportFolder.Databases,
                SharedImportFolderEnum.ImportFolder.Azure,
                SharedImportFolderEnum.ImportFolder.AWS
           };
        public virtual string DocumentationLink => "https://docs.example/docs/postgresql?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => true;
        public virtual bool HasEnabledProfiling => true;
        public bool SupportsDataQuality { get => true; }
        public Parsers.Domain.SqlLanguage? SqlDialect
        {
            get
            {
                // This is the SqlLanguage member that stands for PostgreSQL, under the name the
                // enum gives it.
                return Parsers.Domain.SqlLanguage.Postgre;
            }
        }
        #endregion

        #region Methods
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            // Returns a fresh array of four types, with Table first.
            return new[] {
                         Enums.FilterObjectTypeEnum.FilterObjectType.Table,
                         Enums.FilterObjectTypeEnum.FilterObjectType.View,
                         Enums.FilterObjectTypeEnum.FilterObjectType.Procedure,
                         Enums.FilterObjectTypeEnum.FilterObjectType.Function };
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Uses the same || operator as Oracle, so "n.nspname" and "c.relname" give n.nspname
            // || '.' || c.relname.
            return schemaFieldName + " || '.' || " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            // Ignores tableAlias and returns a constant empty-string column. The double quotes
            // keep the name as lower-case data_length in PostgreSQL, so code that reads the result
            // must use that exact case.
            return "'' as \"data_length\"";
        }
        #endregion
    }
}
