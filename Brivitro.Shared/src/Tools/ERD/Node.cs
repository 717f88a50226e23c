/*
 * Describes one table in a diagram: its table and database ids, database name, schema and label.
 * It also holds the id and schema flag of the diagram's current database. LinkJoins reads
 * DatabaseId, ShowSchema, DatabaseName, TableId, Schema and Label from the two end nodes to
 * qualify join text.
 */
namespace Brivitro.Shared.Tools.ERD
{
    public class Node : INode
    {
        // current database of diagram
        public bool CurrentDiagramDatabaseShowSchema { get; set; }
        public int CurrentDiagramDatabaseId { get; set; }
        /// <summary>
        /// True when the table belongs to the diagram's current database, by id comparison only.
        /// </summary>
        public bool IsFromCurrentDatabase => CurrentDiagramDatabaseId == DatabaseId;

        public int TableId { get; set; }
        public int DatabaseId { get; set; }

        /// <summary>
        /// A set override wins: true shows the schema and false hides it whatever the database
        /// says. A null override falls back to DatabaseShowSchema, and a null there counts as
        /// false.
        /// </summary>
        public bool ShowSchema => DatabaseShowSchemaOverride == true || (DatabaseShowSchemaOverride == null && (DatabaseShowSchema == true));
        public bool? DatabaseShowSchemaOverride { get; set; }
        public bool? DatabaseShowSchema { get; set; }

        public string DatabaseName { get; set; }
        public string Schema { get; set; }
        public string Label { get; set; }

        public Node(bool currentDiagramDatabaseShowSchema, int currentDiagramDatabaseId, int tableId, int databaseId, bool? databaseShowSchemaOverride, bool? databaseShowSchema, string databaseName, string schema, string label)
        {
            CurrentDiagramDatabaseShowSchema = currentDiagramDatabaseShowSchema;
            CurrentDiagramDatabaseId = currentDiagramDatabaseId;
            TableId = tableId;
            DatabaseId = databaseId;
            DatabaseShowSchemaOverride = databaseShowSchemaOverride;
            DatabaseShowSchema = databaseShowSchema;
            DatabaseName = databaseName;
            Schema = schema;
            Label = label;
        }
    }
}
