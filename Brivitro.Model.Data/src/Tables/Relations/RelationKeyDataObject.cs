/*
 * Holds one key of a table relation as read from a single reader row: the relation id, hosts and
 * status, the foreign and primary table ids, and column-level ids, paths and names with an
 * ordinal. Initialize reads these columns first. The tables base then builds the pk and fk table
 * records, and the relation base reads the shared fields, so one call fills the whole object.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationKeyDataObject : RelationBaseDataObjectWithTables, IBasicIdentification
    {
        public int TableRelationId { get; set; }
        public string PkTableDatabaseHost { get; set; }
        public string FkTableDatabaseHost { get; set; }
        public string Status { get; set; }

        public int? TableRelationColumnId { get; set; }
        public int TableFkId { get; set; }
        public int? ColumnFkId { get; set; }
        public string ColumnFkPath { get; set; }
        public string ColumnFkName { get; set; }

        public int TablePkId { get; set; }
        public int? ColumnPkId { get; set; }
        public string ColumnPkPath { get; set; }
        public string ColumnPkName { get; set; }

        public int? OrdinalPosition { get; set; }

        public RelationKeyDataObject()
        {
        }

        /// <summary>
        /// Fills the object straight from the current reader row, while the parameterless
        /// constructor leaves the properties at their defaults until Initialize is called.
        /// </summary>
        public RelationKeyDataObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            TableRelationId = data.Field<int>("table_relation_id");
            PkTableDatabaseHost = data.Field<string>("pk_table_database_host");
            FkTableDatabaseHost = data.Field<string>("fk_table_database_host");
            Status = data.Field<string>("status");

            // Column-level ids and the ordinal are read as nullable ints while the table ids are
            // plain ints, so a row can hold a relation with no column id.
            TableRelationColumnId = data.Field<int?>("table_relation_column_id");
            TableFkId = data.Field<int>("table_fk_id");
            ColumnFkId = data.Field<int?>("column_fk_id");
            ColumnFkPath = data.Field<string>("column_fk_path");
            ColumnFkName = data.Field<string>("column_fk_name");

            TablePkId = data.Field<int>("table_pk_id");
            ColumnPkId = data.Field<int?>("column_pk_id");
            ColumnPkPath = data.Field<string>("column_pk_path");
            ColumnPkName = data.Field<string>("column_pk_name");

            OrdinalPosition = data.Field<int?>("ordinal_position");

            base.Initialize(data);
        }
    }
}
