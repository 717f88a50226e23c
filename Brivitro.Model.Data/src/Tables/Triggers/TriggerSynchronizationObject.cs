/*
 * Builds a trigger record for synchronization from one of three sources: a relational reader row,
 * a Cassandra driver Row, or explicit constructor values. Each path fills the same fields
 * (trigger, table and database names, seven flags, definition, description and type) and then
 * calls a base initializer from CustomFieldsData. Only the reader path sets
 * ObjectsToLoadCustomFields beforehand and passes the row on to the base; the other paths call the
 * parameterless base initializer.
 */
using Brivitro.Model.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
namespace Brivitro.Model.Data.Tables.Triggers;

public class TriggerSynchronizationObject : CustomFieldsData, IInitializable
{
    #region properties

    public string TriggerName { get; set; }
    public string TableSchema { get; set; }
    public string TableName { get; set; }
    public string DatabaseName { get; set; }
    public bool Isupdate { get; set; }
    public bool Isdelete { get; set; }
    public bool Isinsert { get; set; }
    public bool Isbefore { get; set; }
    public bool Isafter { get; set; }
    public bool Isinsteadof { get; set; }
    public bool Disabled { get; set; }
    public string Definition { get; set; }
    public string Description { get; set; }
    public string Type { get; set; }

    #endregion

    #region constructors

    public TriggerSynchronizationObject() : base()
    {
        // Leaves every property at its default and runs only the parameterless Initialize
        // overload, which is inherited from the base since this class declares none.
        Initialize();
    }

    public TriggerSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        // Assigned before Initialize so the list is already set when base.Initialize(data) runs at
        // the end of the reader path.
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public TriggerSynchronizationObject(Row data)
    {
        Initialize(data);
    }

    public TriggerSynchronizationObject(string triggerName, string tableSchema, string tableName, string databaseName, bool isUpdate,
        bool isDelete, bool isInsert, bool isBefore, bool isAfter, bool isInsteadOf, bool disabled,
        string definition, string description, string type)
    {
        Initialize(triggerName, tableSchema, tableName, databaseName, isUpdate, isDelete, isInsert, isBefore, isAfter,
            isInsteadOf, disabled, definition, description, type);
    }

    #endregion

    #region initialization

    public override void Initialize(DbDataReader data)
    {
        TriggerName = data.Field<string>("trigger_name");
        TableSchema = data.Field<string>("table_schema");
        TableName = data.Field<string>("table_name");
        DatabaseName = data.Field<string>("database_name");
        // Flag columns arrive as nullable integers. A null becomes 0, and only an exact 1 gives
        // true, so 0, null and 2 all give false.
        Isupdate = (data.Field<int?>("isupdate") ?? 0) == 1;
        Isdelete = (data.Field<int?>("isdelete") ?? 0) == 1;
        Isinsert = (data.Field<int?>("isinsert") ?? 0) == 1;
        Isbefore = (data.Field<int?>("isbefore") ?? 0) == 1;
        Isafter = (data.Field<int?>("isafter") ?? 0) == 1;
        Isinsteadof = (data.Field<int?>("isinsteadof") ?? 0) == 1;
        Disabled = (data.Field<int?>("disabled") ?? 0) == 1;
        Definition = data.Field<string>("definition");
        Description = data.Field<string>("description");
        Type = data.Field<string>("type");

        base.Initialize(data);
    }

    /// <summary>
    /// Mirrors the reader path for a Cassandra Row with the same integer-to-bool rule. It reads the
    /// definition from a map column and ends with the parameterless base initializer, so no row
    /// data reaches the base.
    /// </summary>
    public void Initialize(Row data)
    {
        TriggerName = data.Field<string>("trigger_name");
        TableSchema = data.Field<string>("table_schema");
        TableName = data.Field<string>("table_name");
        DatabaseName = data.Field<string>("database_name");
        Isupdate = (data.Field<int?>("isupdate") ?? 0) == 1;
        Isdelete = (data.Field<int?>("isdelete") ?? 0) == 1;
        Isinsert = (data.Field<int?>("isinsert") ?? 0) == 1;
        Isbefore = (data.Field<int?>("isbefore") ?? 0) == 1;
        Isafter = (data.Field<int?>("isafter") ?? 0) == 1;
        Isinsteadof = (data.Field<int?>("isinsteadof") ?? 0) == 1;
        Disabled = (data.Field<int?>("disabled") ?? 0) == 1;
        // The definition column holds a sorted string map. FirstOrDefault takes the value under
        // the smallest key by the map's comparer, so keys "a" and "b" yield the value for "a", and
        // an empty map gives null.
        SortedDictionary<string, string> definitionsDictionary =
            data["definition"] as SortedDictionary<string, string>;
        Definition = definitionsDictionary.Values.FirstOrDefault();
        Description = data.Field<string>("description");
        Type = data.Field<string>("type");

        base.Initialize();
    }

    /// <summary>
    /// Copies already-typed values without conversion, then runs the parameterless base
    /// initializer. The constructor with the matching parameter list delegates here.
    /// </summary>
    public void Initialize(string triggerName, string tableSchema, string tableName, string databaseName, bool isUpdate,
        bool isDelete, bool isInsert, bool isBefore, bool isAfter, bool isInsteadOf, bool disabled, 
        string definition, string description, string type)
    {
        TriggerName = triggerName;
        TableSchema = tableSchema;
        TableName = tableName;
        DatabaseName = databaseName;
        Isupdate = isUpdate;
        Isdelete = isDelete;
        Isinsert = isInsert;
        Isbefore = isBefore;
        Isafter = isAfter;
        Isinsteadof = isInsteadOf;
        Disabled = disabled;
        Definition = definition;
        Description = description;
        Type = type;

        base.Initialize();
    }
    #endregion
}
