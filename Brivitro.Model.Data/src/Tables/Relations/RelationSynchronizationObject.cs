/*
 * Describes one foreign key relation found in a source system during synchronization. It records
 * the name, each side's database, schema, table and column, and the ordinal, description, rules
 * and column paths. The reader constructor and Initialize map an upper-case column set, while
 * several per-source subclasses fill the same fields from their own inputs instead. Hash combines
 * a few identifying fields into one int and is computed again on every read.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObject : CustomFieldsData, IInitializable
    {
        /// <summary>
        /// Recomputed on each get, so it changes if Name, the schemas or the table names change
        /// after construction.
        /// </summary>
        public int Hash
        {
            get
            {
                return GetHashKey();
            }
        }

        public string Name { get; set; }

        public string FkTableDatabaseName { get; set; }
        public string FkTableName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkColumn { get; set; }

        public string RefTableDatabaseName { get; set; }
        public string RefTableName { get; set; }
        public string RefTableSchema { get; set; }
        public string RefColumn { get; set; }

        public int? OrdinalPosition { get; set; }
        public string Description { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
        public string ColumnFkPath { get; set; }
        public string ColumnPkPath { get; set; }

        public RelationSynchronizationObject() : base()
        {
            Initialize();
        }

        /// <summary>
        /// Sets ObjectsToLoadCustomFields before Initialize runs, so it is already in place when
        /// the base reader step is reached.
        /// </summary>
        public RelationSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("NAME");

            FkTableDatabaseName = data.Field<string>("FK_TABLE_DATABASE_NAME");
            FkTableName = data.Field<string>("FK_TABLE_NAME");
            FkTableSchema = data.Field<string>("FK_TABLE_SCHEMA");
            FkColumn = data.Field<string>("FK_COLUMN");

            RefTableDatabaseName = data.Field<string>("REF_TABLE_DATABASE_NAME");
            RefTableName = data.Field<string>("REF_TABLE_NAME");
            RefTableSchema = data.Field<string>("REF_TABLE_SCHEMA");
            RefColumn = data.Field<string>("REF_COLUMN");

            OrdinalPosition = data.Field<int?>("ORDINAL_POSITION");
            Description = data.Field<string>("DESCRIPTION");
            UpdateRule = data.Field<string>("UPDATE_RULE");
            DeleteRule = data.Field<string>("DELETE_RULE");

            // Null schemas become the empty string here, so for reader-built objects Hash uses the
            // empty string's hash instead of the 0 it gives a null schema.
            if (string.IsNullOrEmpty(FkTableSchema))
                FkTableSchema = string.Empty;
            if (string.IsNullOrEmpty(RefTableSchema))
                RefTableSchema = string.Empty;

            base.Initialize(data);
        }

        /// <summary>
        /// Only Name, both schemas and both table names feed the key, so relations that differ only
        /// in columns or database names share a hash. Null fields count as 0, and unchecked lets
        /// the multiplication wrap around. With all five null the result is 17 to the sixth power,
        /// 24137569. string.GetHashCode is not guaranteed to be stable across processes, so the key
        /// is only meaningful within one run.
        /// </summary>
        private int GetHashKey()
        {
            var nameKey = (this.Name == null) ? 0 : this.Name.GetHashCode();
            var fkSchemaKey = (this.FkTableSchema == null) ? 0 : this.FkTableSchema.GetHashCode();
            var refSchemaKey = (this.RefTableSchema == null) ? 0 : this.RefTableSchema.GetHashCode();
            var fkTableKey = (this.FkTableName == null) ? 0 : this.FkTableName.GetHashCode();
            var pkTableKey = (this.RefTableName == null) ? 0 : this.RefTableName.GetHashCode();

            unchecked
            {
                int hashKey = 17;
                hashKey = hashKey * 17 + nameKey;
                hashKey = hashKey * 17 + fkSchemaKey;
                hashKey = hashKey * 17 + refSchemaKey;
                hashKey = hashKey * 17 + fkTableKey;
                hashKey = hashKey * 17 + pkTableKey;
                return hashKey;
            }
        }
    }
}
