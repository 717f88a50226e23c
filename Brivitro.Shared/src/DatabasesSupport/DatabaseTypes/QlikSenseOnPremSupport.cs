/*
 * Describes the on-premises Qlik Sense reporting source to shared code as constants: names, a
 * documentation link, import folders, capability flags and the report and dataset filter types.
 * The class has no access modifier, so it is internal to this assembly, and it holds no state.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class QlikSenseOnPremSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Reading this property throws NotSupportedException. Code that fills in a default port
        /// must check the source type, or catch the exception, before touching it.
        /// </summary>
        public string DefaultConnectionPort => throw new NotSupportedException();
        public string FriendlyDisplayName => "Qlik Sense On-Prem";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.QlikSenseOnPrem;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public SqlLanguage? SqlDialect => null;
        public string TypeValue => "QLIK_ONPREM";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            // Each read returns a new two-item list, which places the source under both the
            // business intelligence and applications folders.
            get => new() { SharedImportFolderEnum.ImportFolder.BusinessIntelligence, SharedImportFolderEnum.ImportFolder.Applications };
        }
        public string DocumentationLink => "https://brivitro.com/docs/qlik-sense-onprem?utm_source=App&utm_medium=App";
        /// <summary>
        /// This is true here, unlike the database types such as Redshift, which report no parent
        /// objects.
        /// </summary>
        public bool HasParentObjects => true;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        /// <summary>
        /// Overrides the base value so that no import command is offered for this type.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Report,
                FilterObjectTypeEnum.FilterObjectType.Dataset
            };
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }
    }
}
