/*
 * Narrows the warehouse description in SnowflakeSupport to a lineage-only variant by overriding
 * its virtual members, while the port, import folder, counter flag, SQL dialect and both
 * SQL-building methods are inherited unchanged. Scripts become the only filterable kind, and they
 * are also kept out of object counts.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class SnowflakeEnterpriseLineageSupport : SnowflakeSupport
    {
        public override string FriendlyDisplayName => "Snowflake Enterprise Lineage";
        /// <summary>
        /// Profiling and data quality are turned off here even though the parent class turns both
        /// on.
        /// </summary>
        public override bool HasEnabledProfiling => false;

        public override bool SupportsDataQuality => false;

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage;

        public override string TypeValue => "SNOWFLAKE_ENTERPRISE_LINEAGE";
        public override string DocumentationLink => "https://brivitro.com/docs/snowflake-enterprise-lineage?utm_source=App&utm_medium=App";


        public override FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new List<FilterObjectTypeEnum.FilterObjectType>
            {
                FilterObjectTypeEnum.FilterObjectType.Script,
            }.ToArray();
        }

        /// <summary>
        /// Replaces the parent list instead of extending it, so Job and DataChangeTracking are no
        /// longer listed; neither is filterable in this variant anyway.
        /// </summary>
        public override FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Script, };
        }
    }
}
