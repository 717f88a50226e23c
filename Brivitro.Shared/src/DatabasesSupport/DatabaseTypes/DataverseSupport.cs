/*
 * Supplies fixed traits for a data-source type that reports Transact-SQL as its dialect and
 * filters on tables, views and forms. It overrides the base CanCreateImportCommand to return false
 * and builds its filter key with a CONCAT call, while the data-length builder throws.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class DataverseSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupportShared

        public string DefaultConnectionPort => "";

        public virtual string FriendlyDisplayName => "Microsoft Dataverse"; // don't change - listed in DT-7566

        public virtual DatabaseType SupportedDatabaseType => DatabaseType.Dataverse;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public virtual string TypeValue => "DATAVERSE";

        public new System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.Databases
                }.ToList();
            }
        }

        public string DocumentationLink => $"https://vendor.example/docs/dataverse?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => SqlLanguage.TransactSQL;

        /// <summary>
        /// Because this is an override, code working through a DatabaseSupportSharedBase reference
        /// also sees false here.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        public FilterObjectType[] GetFilterObjectTypes()
            => new[] { FilterObjectType.Table, FilterObjectType.View, FilterObjectType.Form };

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectType>();

        public FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectType>();

        /// <summary>
        /// Joins the two column expressions with a dot in T-SQL; for s.SchemaName and s.Name the
        /// result is CONCAT(s.SchemaName, '.', s.Name). Both arguments are placed into the text as
        /// given, so they must already be valid column expressions.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return $"CONCAT({schemaFieldName}, '.', {nameFieldName})";
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
