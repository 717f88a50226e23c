/*
 * Supplies descriptor values for the public DYNAMODB connector type, filed under both the
 * Databases and AWS import folders. Tables are the only filterable object type, no SQL dialect is
 * set, and every capability flag here is false. Filter-rule concatenation is refused with
 * NotSupportedException. CanCreateImportCommand is not overridden, so its value comes from
 * DatabaseSupportSharedBase.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    public class DynamoDBSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort
            => throw new System.NotImplementedException();

        public string FriendlyDisplayName
            => "Amazon DynamoDB";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.DynamoDB;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue
            => "DYNAMODB";
        /// <summary>
        /// Allocates a new list on each read, so changes one caller makes are not seen by other
        /// callers.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
            => new List<SharedImportFolderEnum.ImportFolder> { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.AWS };

        public string DocumentationLink
            => "https://brivitro.com/docs/amazon-dynamodb?utm_source=App&utm_medium=App";

        public bool HasParentObjects
            => false;

        public bool CanShowObjectCounter
            => false;

        public bool HasEnabledProfiling
            => false;

        public bool SupportsDataQuality
            => false;

        public SqlLanguage? SqlDialect
            => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] {
                FilterObjectTypeEnum.FilterObjectType.Table,
            };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return System.Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return System.Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        /// <summary>
        /// Throws NotSupportedException for any arguments, so any caller requesting this expression
        /// from this type gets an exception instead of SQL text.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
