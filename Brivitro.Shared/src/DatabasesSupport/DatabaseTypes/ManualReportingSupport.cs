/*
 * Describes a manually maintained reporting source, classed as Reporting rather than Database. It
 * has no port, documentation link, SQL dialect or import folder, and every capability flag is
 * false. Unlike ManualDatabaseSupport, it reports no filter object types at all: asking for them
 * throws NotSupportedException, and so does asking for the filter concatenation.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ManualReportingSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {

        #region IDatabaseSupport

        public string DefaultConnectionPort => String.Empty;

        public string FriendlyDisplayName => "Manual reporting";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.ManualReporting;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;

        public string TypeValue => "MANUAL_REPORTING";

        /// <summary>
        /// A fresh empty list is built on each read, so changes made by a caller are not kept.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>();

        public string DocumentationLink => String.Empty;

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Overrides the base class so that no import command is offered for this type.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        #endregion

        /// <summary>
        /// Throws rather than returning an empty array, so a caller has to avoid asking this type
        /// for filter object types.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
            => throw new NotSupportedException();

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
            => throw new NotImplementedException();

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => throw new NotImplementedException();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
            => throw new NotImplementedException();
    }
}
