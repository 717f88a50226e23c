/*
 * Represents one table placed on a diagram. It holds the node identity, canvas position, color and
 * width, the area the node belongs to, the owning database's settings for showing schemas, the
 * table's names and type, and the key table ids of a relation. Instances are built from the
 * current row of a reader through Initialize. The object type is kept as raw text, and a computed
 * property parses it on demand.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Erd
{
    public class ErdNodeObject : IInitializable, IStatus
    {
        public int NodeId { get; set; }

        public int TableId { get; set; }

        /// <summary>
        /// Position and width are nullable, so a node row can carry no stored placement or width.
        /// </summary>
        public int? PosX { get; set; }

        public int? PosY { get; set; }

        public int AreaId { get; set; }

        public string Color { get; set; }

        public int? Width { get; set; }
        
        public int DatabaseId { get; set; }

        public string DatabaseType { get; set; }

        public string DatabaseClass { get; set; }
        
        public string DatabaseName { get; set; }
        
        public bool? DatabaseMultipleSchemas { get; set; }
        
        public bool? DatabaseShowSchema { get; set; }
        
        public bool? DatabaseShowSchemaOverride { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public string ObjectType { get; set; }

        /// <summary>
        /// The value is parsed from ObjectType on every read rather than stored. When StringToType
        /// returns null, UnresolvedEntity is used, so callers always get an enum value. Initialize
        /// never sets this directly, but assigning ObjectType changes what it returns.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum =>
            SharedObjectTypeEnum.StringToType(ObjectType) ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity;

        public string Subtype { get; set; }

        public string Status { get; set; }

        public int? PkTableId { get; set; }

        public int? FkTableId { get; set; }

        public string Source { get; set; }

        public string RelationStatus { get; set; }

        public bool IsInArea { get; set; }

        public ErdNodeObject()
        {
        }

        public ErdNodeObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Copies every stored property from the reader's current row by column alias. The nullable
        /// properties take columns that may be empty. A subclass override replaces this mapping,
        /// even when it is called from the reader constructor.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            NodeId = data.Field<int>("node_id");
            TableId = data.Field<int>("table_id");
            PosX = data.Field<int?>("pos_x");
            PosY = data.Field<int?>("pos_y");
            AreaId = data.Field<int>("area_id");
            Color = data.Field<string>("color");
            Width = data.Field<int?>("width");
            DatabaseId = data.Field<int>("database_id");
            DatabaseType = data.Field<string>("database_type");
            DatabaseClass = data.Field<string>("database_class");
            DatabaseName = data.Field<string>("database_name");
            DatabaseMultipleSchemas = data.Field<bool?>("database_multiple_schemas");
            DatabaseShowSchema = data.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>("database_show_schema_override");
            Schema = data.Field<string>("schema");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            ObjectType = data.Field<string>("object_type");
            Subtype = data.Field<string>("subtype");
            Status = data.Field<string>("status");
            PkTableId = data.Field<int?>("pk_table_id");
            FkTableId = data.Field<int?>("fk_table_id");
            Source = data.Field<string>("source");
            RelationStatus = data.Field<string>("relation_status");
            IsInArea = data.Field<bool>("is_in_area");
        }
    }
}
