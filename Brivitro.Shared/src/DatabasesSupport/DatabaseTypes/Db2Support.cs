/*
 * Supplies descriptor values and capabilities for the connector type tagged DB2, with a default
 * port of 50000 and the DB2 SQL dialect. It reports profiling as enabled and builds a real
 * schema-and-name concatenation expression. It does not override CanCreateImportCommand, so that
 * value comes from DatabaseSupportSharedBase.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class Db2Support : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort
            => "50000";

        public virtual string FriendlyDisplayName
            => "IBM Db2 LUW";

        /// <summary>
        /// Six members are virtual: display name, enum type, type value, import folders,
        /// documentation link and the profiling flag. A derived type can retarget those while
        /// reusing the port, dialect and filter logic.
        /// </summary>
        public virtual Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => Enums.SharedDatabaseTypeEnum.DatabaseType.Db2LUW;

        public Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => Enums.SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue
            => "DB2";
        public virtual List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders
            => new List<Enums.SharedImportFolderEnum.ImportFolder>
        {
           Enums.SharedImportFolderEnum.ImportFolder.Databases
        };

        public virtual string DocumentationLink
            => "https://brivitro.com/docs/ibm-db2-luw?utm_source=App&utm_medium=App";

        public bool HasParentObjects
            => false;

        public bool CanShowObjectCounter
            => false;

        public virtual bool HasEnabledProfiling
            => true;

        public bool SupportsDataQuality
            => false;

        public SqlLanguage? SqlDialect
            => SqlLanguage.DB2;

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new Enums.FilterObjectTypeEnum.FilterObjectType[] {
                Enums.FilterObjectTypeEnum.FilterObjectType.Table,
                Enums.FilterObjectTypeEnum.FilterObjectType.View,
                Enums.FilterObjectTypeEnum.FilterObjectType.Procedure,
                Enums.FilterObjectTypeEnum.FilterObjectType.Function
            };
        }

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        /// <summary>
        /// Returns SQL text, not a value. The inputs are column expressions pasted in verbatim and
        /// joined with the || operator around a literal dot. For example, "t.SCHEMA" and "t.NAME"
        /// give "t.SCHEMA || '.' || t.NAME", which evaluates per row to something like
        /// SALES.ORDERS. No quoting or escaping is applied to the arguments.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return schemaFieldName + " || '.' || " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
