/*
 * Holds one column row of a diagram node, combining the column's own details with its
 * unique-constraint data, its relation source and its place in a nested column tree. An instance
 * is filled in one of two ways: by setting properties after the parameterless constructor, or by
 * passing an open reader, whose current row Initialize copies field by field.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Erd
{
    public class ErdNodeColumnObject : IInitializable
    {
        public int? NodeColumnId { get; set; }

        public int? NodeId { get; set; }

        public int Selected { get; set; }

        public int ColumnId { get; set; }

        public int? OrdinalPosition { get; set; }

        public int TableId { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }
        
        public string Title { get; set; }

        public string PrimaryKey { get; set; }

        public string DatatypeLen { get; set; }

        public int? UniqueConstraintId { get; set; }

        public string UniqueConstraintSource { get; set; }

        public bool? UniqueConstraintPrimaryKey { get; set; }

        public string UniqueConstraintStatus { get; set; }

        public bool? UniqueConstraintDisabled { get; set; }

        public int? PkColumnId { get; set; }

        public string RelationSource { get; set; }
        public int? ParentId { get; set; }
        public int? Sort { get; set; }
        public int Level { get; set; }
        public bool IsNullable { get; set; }

        public ErdNodeColumnObject()
        {
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have advanced the reader onto
        /// a row.
        /// </summary>
        public ErdNodeColumnObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Each name passed to Field must match a column alias of the query that produced the
        /// reader. The nullable targets take columns that may be empty, while Selected, ColumnId,
        /// TableId, Level and IsNullable are read as non-nullable types. Because the method is
        /// virtual, an override in a subclass runs even when it is called from this class's
        /// constructor.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            NodeColumnId = data.Field<int?>("node_column_id");
            NodeId = data.Field<int?>("node_id");
            Selected = data.Field<int>("selected");
            ColumnId = data.Field<int>("column_id");
            OrdinalPosition = data.Field<int?>("ordinal_position");
            TableId = data.Field<int>("table_id");
            Name = data.Field<string>("name");
            Path = data.Field<string>("path");
            Title = data.Field<string>("title");
            PrimaryKey = data.Field<string>("primary_key");
            // This alias is camel case, unlike the snake-case aliases around it.
            DatatypeLen = data.Field<string>("datatypeLen");

            UniqueConstraintId = data.Field<int?>("unique_constraint_id");
            UniqueConstraintSource = data.Field<string>("unique_constraint_source");
            UniqueConstraintPrimaryKey = data.Field<bool?>("unique_constraint_primary_key");
            UniqueConstraintStatus = data.Field<string>("unique_constraint_status");
            UniqueConstraintDisabled = data.Field<bool?>("unique_constraint_disabled");
            PkColumnId = data.Field<int?>("pk_column_id");
            RelationSource = data.Field<string>("relation_source");
            ParentId = data.Field<int?>("parent_id");
            Sort = data.Field<int?>("sort");
            Level = data.Field<int>("level");
            IsNullable = data.Field<bool>("nullable");
        }
    }
}
