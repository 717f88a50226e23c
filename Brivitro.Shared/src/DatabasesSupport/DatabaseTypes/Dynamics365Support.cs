/*
 * Supplies descriptor values for the DYNAMICS_DATAVERSE connector type, with a default port of
 * 1433 and the MSSQL SQL dialect. It is listed under two import folders, Databases and
 * Applications, and offers forms as a filterable object type alongside tables and views. Filter
 * rules join schema and name with the SQL CONCAT function, and import-command creation is switched
 * off.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class Dynamics365Support : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort
             => "1433";

        public string FriendlyDisplayName
            => "Microsoft Dynamics 365 with Dataverse";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.Dynamics365;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue
            => "DYNAMICS_DATAVERSE";
        /// <summary>
        /// A new two-item list is built on each read, so callers never share or alter the same
        /// instance.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders { get => new List<SharedImportFolderEnum.ImportFolder>
        {
           SharedImportFolderEnum.ImportFolder.Databases,
           SharedImportFolderEnum.ImportFolder.Applications
        }; }

        public string DocumentationLink => "https://brivitro.com/docs/microsoft-dynamics-365-dataverse?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => SqlLanguage.MSSQL;

        public override bool CanCreateImportCommand => false;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] {
                FilterObjectTypeEnum.FilterObjectType.Table,
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Form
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

        /// <summary>
        /// Produces SQL text with the column expressions inserted verbatim. For example, "s.Schema"
        /// and "s.Name" give "CONCAT(s.Schema, '.', s.Name)", which evaluates to values such as
        /// sales.orders. The arguments are not quoted or escaped.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return $"CONCAT({schemaFieldName}, '.', {nameFieldName})";
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
