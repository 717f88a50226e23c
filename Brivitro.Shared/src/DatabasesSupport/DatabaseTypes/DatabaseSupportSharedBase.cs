using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Base for the per-source descriptors, holding the two flags most sources share; types
    /// override them only when they differ.
    /// </summary>
    public class DatabaseSupportSharedBase
    {
        /// <summary>
        /// Off by default.
        /// </summary>
        public virtual bool HasImportUsingCustomFields { get => false; }
        /// <summary>
        /// On by default.
        /// </summary>
        public virtual bool CanCreateImportCommand => true;

        /// <summary>
        /// No filterable object types unless a source names them (storage sources filter nothing).
        /// </summary>
        public virtual FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        public virtual FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Sources without SQL have no schema.name expression and no data length query.
        /// </summary>
        public virtual string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();

        public virtual string GetQueryForDataLength(string tableAlias) => throw new NotSupportedException();
    }
}
