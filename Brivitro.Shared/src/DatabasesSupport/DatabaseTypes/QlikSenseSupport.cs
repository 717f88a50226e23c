/*
 * Describes the Qlik Sense SaaS reporting source to shared code. It uses the same filter types,
 * folders and flags as the on-premises variant and differs in names, type value and documentation
 * link. Unlike that variant it does not override CanCreateImportCommand, so it takes whatever the
 * base class returns.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class QlikSenseSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Reading this property throws NotSupportedException instead of returning a port, so
        /// callers must not ask it for a default.
        /// </summary>
        public string DefaultConnectionPort => throw new NotSupportedException();
        public string FriendlyDisplayName => "Qlik Sense SaaS";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.QlikSense;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public SqlLanguage? SqlDialect => null;
        public string TypeValue => "QLIK";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            get => new() { SharedImportFolderEnum.ImportFolder.BusinessIntelligence, SharedImportFolderEnum.ImportFolder.Applications };
        }
        public string DocumentationLink => "https://brivitro.com/docs/qlik-sense-saas?utm_source=App&utm_medium=App";
        public bool HasParentObjects => true;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;

        /// <summary>
        /// Returns a new two-element array on each call, holding Report and Dataset in that order.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Report,
                FilterObjectTypeEnum.FilterObjectType.Dataset
            };
        }

        /// <summary>
        /// Array.Empty returns a cached zero-length array. Callers get no server-level types and
        /// must not expect a distinct instance per call.
        /// </summary>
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
