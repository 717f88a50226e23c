/*
 * Describes the Amazon QuickSight source to the shared layer through IDatabaseSupportShared, on
 * top of DatabaseSupportSharedBase. Unlike the other descriptors in this group, it reports the
 * Reporting class. Its filters target datasets, reports and dashboards rather than tables. Its
 * values are expression-bodied members, so no state is kept between calls.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Declared public, unlike the internal descriptors beside it, so code outside this assembly
    /// can reference the type directly.
    /// </summary>
    public class AmazonQuickSightSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => throw new NotImplementedException();

        public string FriendlyDisplayName => "Amazon QuickSight";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;

        public string TypeValue => "AMAZON_QUICKSIGHT";

        /// <summary>
        /// Listed under both the business intelligence and AWS folders; each read builds a fresh
        /// list.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() {
            SharedImportFolderEnum.ImportFolder.BusinessIntelligence,
            SharedImportFolderEnum.ImportFolder.AWS
        };

        /// <summary>
        /// Virtual, so a subclass can point to a different documentation page while keeping every
        /// other value.
        /// </summary>
        public virtual string DocumentationLink => "https://docs.vendor.example/docs/amazon-quicksight?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        /// <summary>
        /// Null means no SQL dialect is given for this source.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// Returns a new three-element array per call: dataset, report and dashboard.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[] {
                FilterObjectTypeEnum.FilterObjectType.Dataset,
                FilterObjectTypeEnum.FilterObjectType.Report,
                FilterObjectTypeEnum.FilterObjectType.Dashboard };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Empty, so no filter kinds apply at server level.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// Empty, so no filter kind is excluded from counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];
    }
}
