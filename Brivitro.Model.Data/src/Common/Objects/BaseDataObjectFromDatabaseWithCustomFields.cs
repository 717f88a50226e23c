/*
 * Maps the database-level columns of a reader row (id, type, class, title, schema display flags,
 * name, host) onto properties, then passes the same reader to the base Initialize so the inherited
 * fields are filled from that row too. The raw type and class strings are kept as read, and the
 * enum properties parse them again on every get. Constructing with a reader runs the override of
 * Initialize.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public abstract class BaseDataObjectFromDatabaseWithCustomFields: CustomFieldsData, IDocumentationIconConvertible
    {
        public string Host { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        /// <summary>
        /// Parsed on each access from DatabaseType; a null or empty string returns null without
        /// calling StringToType.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseTypeEnum
        { get
            {
                if (!string.IsNullOrEmpty(DatabaseType))
                    return SharedDatabaseTypeEnum.StringToType(DatabaseType);
                return null;
            }
        }
        public string DatabaseClass { get; set; }
        /// <summary>
        /// Same pattern as DatabaseTypeEnum, but the parse passes true as its second argument.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClassEnum
        {
            get
            {
                if (!string.IsNullOrEmpty((DatabaseClass)))
                    return SharedDatabaseClassEnum.StringToType(DatabaseClass, true);
                return null;
            }
        }
        public string DatabaseTitle { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        /// <summary>
        /// Filled from the database_show_schema column.
        /// </summary>
        public bool? DatabaseDatabaseShowSchema { get; set; }
        /// <summary>
        /// Show schema overridden by connection settings?
        /// </summary>
        public bool? DatabaseShowSchemaOverride { get; set; }
        public string DatabaseName { get; set; }

        public BaseDataObjectFromDatabaseWithCustomFields() { }
        public BaseDataObjectFromDatabaseWithCustomFields(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Reads this class's columns first and calls base.Initialize last, so the reader must be
        /// positioned on a row that carries both these columns and the ones the base reads.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            DatabaseId = data.Field<int>("database_id");
            DatabaseType = data.Field<string>("database_type");
            DatabaseClass = data.Field<string>("database_class");
            DatabaseTitle = data.Field<string>("database_title");
            DatabaseMultipleSchemas = data.Field<bool?>("database_multiple_schemas");
            DatabaseDatabaseShowSchema = data.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>("database_show_schema_override");
            DatabaseName = data.Field<string>("database_name");
            Host = data.Field<string>("database_host");
            base.Initialize(data);
        }
    }
}
