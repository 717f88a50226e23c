/*
 * Builds a column catalogue for a DynamoDB table from its TableDescription and from sample items.
 * Each item passed to AddDocument adds only top-level attributes not seen before, and AddColumn
 * walks maps and lists recursively so nested fields become columns with a dotted Path and a deeper
 * Level. Top-level positions come from a counter kept across calls, while nested positions restart
 * at 1 under each parent. SynchronizeColumnsListWithKeys then moves the hash key to position 1 and
 * the other key to position 2, first seeding the list from the key schema if it is empty.
 */
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Amazon;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2.DocumentModel;
using Amazon.DynamoDBv2.Model;
using Amazon.Runtime;

namespace Brivitro.Model.Data.DynamoDB
{
    public class DynamoDBTable
    {
        public string Name { get; set; }
        public DateTime CreationDate { get; set; }
        public string Type => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
        public string Subtype => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.Table);
        public string Schema => String.Empty;
        public string DatabaseName { get; set; }
        public long Count { get; set; }
        public Table Table { get; set; }
        public List<KeySchemaElement> TableKeys { get; set; }
        public string TableStatus { get; set; }
        public long TableSizeBytes { get; set; }
        public List<DynamoDBColumn> Columns { get; set; }
        /// <summary>
        /// Holds the next position for a new top-level column. It starts at 1 in both constructors,
        /// and only AddDocument advances it.
        /// </summary>
        private int columnPosition;

        public DynamoDBTable(string databaseName, TableDescription tableDescription)
        {
            this.DatabaseName = databaseName;
            Name = tableDescription.TableName;
            this.DatabaseName = databaseName;
            // A null creation time compares false, so it is replaced by 1 January 1753, as is any
            // time not later than that date. A later time is kept as it is.
            CreationDate = tableDescription.CreationDateTime > new DateTime(1753, 1, 1) ? tableDescription.CreationDateTime.Value : new DateTime(1753, 1, 1);
            Table = null;
            Count = tableDescription.ItemCount ?? 0;
            TableKeys = tableDescription.KeySchema;
            TableStatus = tableDescription.TableStatus;
            TableSizeBytes = tableDescription.TableSizeBytes ?? 0;
            Columns = new List<DynamoDBColumn>();
            columnPosition = 1;
        }

        public DynamoDBTable(string databaseName, TableDescription tableDescription, Table amazonTable)
        {
            this.DatabaseName = databaseName;
            Name = tableDescription.TableName;
            this.DatabaseName = databaseName;
            CreationDate = tableDescription.CreationDateTime > new DateTime(1753, 1, 1) ? tableDescription.CreationDateTime.Value : new DateTime(1753, 1, 1);
            Table = amazonTable;
            Count = tableDescription.ItemCount ?? 0;
            TableKeys = tableDescription.KeySchema;
            TableStatus = tableDescription.TableStatus;
            TableSizeBytes = tableDescription.TableSizeBytes ?? 0;
            Columns = new List<DynamoDBColumn>();
            columnPosition = 1;
        }

        /// <summary>
        /// For example, a first item {id, name} gives id position 1 and name position 2, and a
        /// second item {id, age} adds only age, at position 3. A top-level name seen before is
        /// skipped whole, so nested fields that appear only in later items under that name are not
        /// added.
        /// </summary>
        public void AddDocument(Document document)
        {
            foreach (KeyValuePair<string, DynamoDBEntry> pair in document)
            {
                // The lookup compares names across top-level columns only, so nested fields
                // sharing a name do not hide a top-level attribute.
                if (Columns.Any(x => x.Level == 1 && x.Name == pair.Key) == false)
                {
                    AddColumn(pair.Key, pair.Value, columnPosition);
                    columnPosition++;
                }
            }
        }

        /// <summary>
        /// Every column starts as a level-1 column with an empty Path. Nullable is false only when
        /// the name equals a key attribute name, compared by name alone. An entry of none of the
        /// handled kinds adds no column.
        /// </summary>
        private void AddColumn(string columnName, DynamoDBEntry columnDBEntry, int position, DynamoDBColumn parent = null)
        {
            DynamoDBColumn column = new DynamoDBColumn()
            {
                Name = columnName,
                TableName = this.Name,
                Position = position,
                Level = 1,
                Type = SharedObjectSubtypeEnum.ObjectSubtype.Column,
                Path = String.Empty,
                Nullable = !this.TableKeys.Any(x => x.AttributeName == columnName)
            };

            if (parent != null)
            {
                // The child's Path is the parent's own path plus the parent's name. For example, a
                // field city inside map addr gets Path addr and Level 2, and if addr sits inside
                // user, city gets Path user.addr and Level 3.
                column.Path = String.IsNullOrEmpty(parent.Path) ? parent.Name : parent.Path + "." + parent.Name;
                column.Level = parent.Level + 1;
            }

            if (columnDBEntry is Primitive)
            {
                column.DataType = columnDBEntry.AsPrimitive().Type.ToString();
                Columns.Add(column);
            }
            else if (columnDBEntry is DynamoDBBool)
            {
                column.DataType = "Bool";
                Columns.Add(column);
            }
            else if (columnDBEntry is PrimitiveList)
            {
                column.Type = SharedObjectSubtypeEnum.ObjectSubtype.Array;
                column.DataType = columnDBEntry.AsPrimitiveList().Type.ToString() + "[]";
                Columns.Add(column);
            }
            else if (columnDBEntry is DynamoDBNull)
            {
                column.DataType = "Null";
                Columns.Add(column);
            }
            else if (columnDBEntry is DynamoDBList)
            {
                column.Type = SharedObjectSubtypeEnum.ObjectSubtype.Array;
                column.DataType = "List";
                Columns.Add(column);
                // List elements are named by zero-based index while their positions start at 1, so
                // the first element becomes Element 0 at position 1.
                int listPosition = 1;

                foreach (DynamoDBEntry entry in columnDBEntry.AsDynamoDBList().Entries)
                {
                    AddColumn($"Element {listPosition - 1}", entry, listPosition, column);
                    listPosition++;
                }
            }
            else if (columnDBEntry is Document)
            {
                column.Type = SharedObjectSubtypeEnum.ObjectSubtype.Map;
                column.DataType = "Map";
                // The container column is added before its children are walked, so a parent
                // precedes its children in Columns.
                Columns.Add(column);
                int docPosition = 1;
                foreach (KeyValuePair<string, DynamoDBEntry> documentPair in columnDBEntry.AsDocument())
                {
                    AddColumn(documentPair.Key, documentPair.Value, docPosition, column);
                    docPosition++;
                }
            }
        }

        public void SynchronizeColumnsListWithKeys()
        {
            foreach (KeySchemaElement schemaElement in this.TableKeys)
            {
                this.SynchronizeColumnsListWithKeys(schemaElement);
            }
        }

        /// <summary>
        /// Swaps positions so the key lands at 1 for HASH or at 2 for any other key type. For
        /// example, with name at 1, id at 2 and id as the hash key, name moves to 2 and id to 1.
        /// When the key already holds its position, both lookups return the same column and nothing
        /// changes.
        /// </summary>
        private void SynchronizeColumnsListWithKeys(KeySchemaElement keyAttriute)
        {
            // With no columns at all, the keys are added first, so the lookups below have columns
            // to find.
            if (Columns.Count <= 0)
            {
                AddKeysToColumnList();
            }

            int attributePosition = keyAttriute.KeyType == KeyType.HASH ? 1 : 2;
            // First() throws if no column has this position or if the key attribute never appeared
            // as a column; positions are matched among top-level columns only.
            DynamoDBColumn currentPositionColumn = Columns.Where(x => x.Level == 1 && x.Position == attributePosition).First();
            DynamoDBColumn keyColumn = Columns.Where(x => x.Level == 1 && x.Name == keyAttriute.AttributeName).First();
            currentPositionColumn.Position = keyColumn.Position;
            keyColumn.Position = attributePosition;
        }

        private void AddKeysToColumnList()
        {
            // Key columns get positions 1, 2 and so on in key schema order, each with an empty
            // DataType.
            int position = 1;
            foreach (KeySchemaElement key in this.TableKeys)
            {
                this.Columns.Add(new DynamoDBColumn()
                {
                    Name = key.AttributeName,
                    TableName = this.Name,
                    Position = position++,
                    Level = 1,
                    Type = SharedObjectSubtypeEnum.ObjectSubtype.Column,
                    Path = string.Empty,
                    DataType = string.Empty
                });
            }
        }
    }
}
