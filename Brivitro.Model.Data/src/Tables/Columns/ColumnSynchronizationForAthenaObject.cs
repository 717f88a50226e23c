/*
 * Builds a column synchronization record from a string dictionary of column attributes. The
 * custom-field sources are stored before Initialize runs. Text keys that are missing become empty
 * strings, and the schema is always blank. Position, nullable and level are parsed as integers and
 * fall back to defaults when they are absent or not numeric. The base Initialize then finishes the
 * object.
 */
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForAthenaObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForAthenaObject(Dictionary<string, string> data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }
        public void Initialize(Dictionary<string, string> data)
        {
            DatabaseName = data.TryGetValue("database_name", out string databaseName) ? databaseName : string.Empty;
            TableName = data.TryGetValue("table_name", out string tableName) ? tableName : string.Empty;
            Name = data.TryGetValue("name", out string name) ? name : string.Empty;
            Description = data.TryGetValue("description", out string description) ? description : string.Empty;
            DefaultValue = data.TryGetValue("default_value", out string defaultValue) ? defaultValue : string.Empty;
            // The schema is never read from the dictionary; it is always blank.
            TableSchema = string.Empty;
            Datatype = data.TryGetValue("datatype", out string datatype) ? datatype : string.Empty;
            Path = data.TryGetValue("path", out string path) ? path : string.Empty;
            Type = data.TryGetValue("type", out string type) ? type : string.Empty;

            // A missing or non-numeric position falls back to 0, e.g. "7" gives 7 while "x" gives
            // 0.
            if (data.TryGetValue("position", out string positionString) && int.TryParse(positionString, out int position))
            {
                Position = position;
            }
            else
            {
                Position = 0;
            }

            // Only the integer 1 means nullable; "0" and "2" give false, and "true" fails the
            // integer parse and also gives false.
            if (data.TryGetValue("nullable", out string nullableString) && int.TryParse(nullableString, out int nullable))
            {
                Nullable = nullable == 1;
            }
            else
            {
                Nullable = false;
            }

            // Level falls back to 1, not 0, when the key is missing or unparseable, so such
            // columns count as top level.
            if (data.TryGetValue("level", out string levelString) && int.TryParse(levelString, out int level))
            {
                Level = level;
            }
            else
            {
                Level = 1;
            }

            base.Initialize();
        }
    }
}
