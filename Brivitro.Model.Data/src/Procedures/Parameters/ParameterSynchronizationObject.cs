/*
 * Carries one procedure parameter as read from a source system during synchronization: name,
 * position, mode, data type and description, plus custom fields from CustomFieldsData. Each data
 * constructor stores the custom-field list first and then calls the Initialize overload matching
 * its input, a DbDataReader row, a Cassandra Row, a BigQueryRow or a SnowflakeParameter. The
 * DbDataReader and BigQueryRow overloads pass the row on to the base, while the Row and Snowflake
 * overloads call the parameterless base Initialize. GetNameForSynchronization supplies a name for
 * an unnamed output parameter, and Clone gives a shallow copy.
 */
using Brivitro.Model.Extensions;
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;
using System.Data.Common;
using Google.Cloud.BigQuery.V2;
using Brivitro.Model.Data.Snowlfake;

namespace Brivitro.Model.Data.Procedures.Parameters;
public class ParameterSynchronizationObject : CustomFieldsData, IInitializable
{
    public string DatabaseName { get; set; }
    public string ProcedureName { get; set; }
    public string ProcedureSchema { get; set; }
    public string ObjectExternalId { get; set; }
    public string Name { get; set; }
    public int Position { get; set; }
    public string ParameterMode { get; set; }
    public string Datatype { get; set; }
    public string DataLength { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Only the DbDataReader overload here sets this; the setter is protected so subclasses can set
    /// it too.
    /// </summary>
    public string ObjectObjectType { get; protected set; }

    /// <summary>
    /// Read-only alias that returns Datatype.
    /// </summary>
    public string DataType => Datatype;

    /// <summary>
    /// Initialize is virtual, so when a subclass is constructed this call runs the subclass
    /// override before the subclass constructor body.
    /// </summary>
    public ParameterSynchronizationObject()
    {
        Initialize();
    }
    public ParameterSynchronizationObject(IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize();
    }
    /// <summary>
    /// Every data constructor sets ObjectsToLoadCustomFields before calling Initialize, so the list
    /// is already in place when the base initialization runs.
    /// </summary>
    public ParameterSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public ParameterSynchronizationObject(Row data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public ParameterSynchronizationObject(BigQueryRow data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public ParameterSynchronizationObject(SnowflakeParameter data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Initialize(DbDataReader data)
    {
        this.DatabaseName = data.Field<string>("database_name");
        this.ProcedureName = data.Field<string>("procedure_name");
        this.ProcedureSchema = data.Field<string>("procedure_schema");
        this.Name = data.Field<string>("name");
        // A null position becomes 0 here, while the BigQuery and Row overloads read position as a
        // non-nullable int.
        this.Position = data.Field<int?>("position") ?? 0;
        this.ParameterMode = data.Field<string>("parameter_mode");
        this.Datatype = data.Field<string>("datatype");
        this.DataLength = data.Field<string>("data_length");
        this.Description = data.Field<string>("description");
        // These two columns are read with FieldOrDefault rather than Field, and ObjectObjectType
        // is set by no other overload in this class.
        this.ObjectExternalId = data.FieldOrDefault<string>("procedure_external_id");
        this.ObjectObjectType = data.FieldOrDefault<string>("object_object_type");
        base.Initialize(data);
    }

    public override void Initialize(BigQueryRow data)
    {
        this.DatabaseName = data.Field<string>("database_name");
        this.ProcedureName = data.Field<string>("procedure_name");
        this.ProcedureSchema = data.Field<string>("procedure_schema");
        // A null name becomes an empty string.
        this.Name = data.Field<string>("name") ?? "";
        this.Position = data.Field<int>("position");
        var parameterMode = data.Field<string>("parameter_mode");
        // Fills in a missing mode: when the column is null or empty and is_result equals YES the
        // mode becomes OUT, otherwise IN; a non-empty value such as INOUT is kept as read.
        if (string.IsNullOrEmpty(parameterMode) && data.Field<string>("is_result") == "YES")
            parameterMode = "OUT";
        else if (string.IsNullOrEmpty(parameterMode))
            parameterMode = "IN";
        this.ParameterMode = parameterMode;
        this.Datatype = data.Field<string>("datatype");
        this.DataLength = data.Field<string>("data_length");
        this.Description = data.Field<string>("description");
        base.Initialize(data);
    }

    public void Initialize(Row data)
    {
        this.DatabaseName = data.Field<string>("database_name");
        this.ProcedureName = data.Field<string>("procedure_name");
        this.ProcedureSchema = data.Field<string>("procedure_schema");
        this.Name = data.Field<string>("name");
        this.Position = data.Field<int>("position");
        this.ParameterMode = data.Field<string>("parameter_mode");
        this.Datatype = data.Field<string>("datatype");
        this.DataLength = data.Field<string>("data_length");
        this.Description = data.Field<string>("description");
        // The base is called without the row, so it does not read custom-field columns from this
        // record.
        base.Initialize();
    }
    public void Initialize(SnowflakeParameter data)
    {
        // Also copies ObjectExternalId, which the BigQuery and Row overloads leave unset.
        this.ObjectExternalId= data.ObjectExternalId;
        this.DatabaseName = data.DatabaseName;
        this.ProcedureName = data.ProcedureName;
        this.ProcedureSchema = data.ProcedureSchema;
        this.Name = data.Name;
        this.Position = data.Position;
        this.ParameterMode = data.ParameterMode;
        this.Datatype = data.Datatype;
        this.DataLength = data.DataLength;
        this.Description = data.Description;
        base.Initialize();
    }

    /// <summary>
    /// Returns Name unless the mode is exactly OUT (case-sensitive Equals) and Name is null or
    /// whitespace, in which case it returns Returns; e.g. mode OUT with an empty name gives
    /// Returns, while mode out with an empty name gives the empty name.
    /// </summary>
    public string GetNameForSynchronization()
    {
        if (string.IsNullOrWhiteSpace(ParameterMode) || !ParameterMode.Equals("OUT") || !string.IsNullOrWhiteSpace(Name))
            return Name;
        return "Returns";
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so reference fields such as ObjectsToLoadCustomFields
    /// are shared with the original.
    /// </summary>
    public ParameterSynchronizationObject Clone()
    {
        return (ParameterSynchronizationObject)MemberwiseClone();
    }
}
