/*
 * Describes an Azure Synapse Pipelines source to the shared layer as fixed values: a display name,
 * a type code, two import folders, and the ETL-style object kinds that filters may name. These
 * kinds are programs, datasets, sources and destinations. Every member returns a constant or
 * builds a fresh value per call, so the class holds no state and instances are interchangeable. It
 * overrides the base to mark imports as using custom fields and to turn off import command
 * creation. Both SQL-text methods throw instead of producing text.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.Collections.Generic;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Unlike the other source classes in this folder, this one is public, so code outside the
    /// assembly can use it directly.
    /// </summary>
    public class AzureSynapsePipelinesSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "Azure Synapse Pipelines";

        public DatabaseType SupportedDatabaseType => DatabaseType.AzureSynapsePipelines;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public string TypeValue => "AZURE_SYNAPSE_PIPELINE";

        /// <summary>
        /// A new list is built on each read, so adding to the result does not change what later
        /// callers see.
        /// </summary>
        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.ETL, ImportFolder.Azure };

        public string DocumentationLink => "https://brivitro.com/docs/azure-synapse-pipelines?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// These two are virtual in the base and overridden here, so they take effect whichever
        /// type the caller holds.
        /// </summary>
        public override bool HasImportUsingCustomFields => true;

        public bool SupportsDataQuality => false;

        public override bool CanCreateImportCommand => false;

        /// <summary>
        /// Declared without override, so it hides the base method: code holding this object as
        /// DatabaseSupportSharedBase gets the base's empty array, not these four kinds.
        /// </summary>
        public FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectType.ETLProgram,
                FilterObjectType.Dataset,
                FilterObjectType.Source,
                FilterObjectType.Destination,
            };
        }

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return new FilterObjectType[] { };
        }

        public FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectType[] { };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Throws NotImplementedException, which a caller catching the base's
            // NotSupportedException will not catch.
            throw new System.NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
