using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.DataLineage;

/// <summary>
/// Represents a data flow connection used during data lineage synchronization.
/// </summary>
public class SynchronizationDataFlowObject : BaseDataFlowObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataFlowObject"/> class.
    /// </summary>
    public SynchronizationDataFlowObject() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataFlowObject"/> class using database data.
    /// </summary>
    /// <param name="data">The database data reader.</param>
    public SynchronizationDataFlowObject(DbDataReader data)
    {
        // Initialize is overridable, so a subclass override runs here before that subclass's own
        // constructor body has run.
        Initialize(data);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataFlowObject"/> class using object row data.
    /// </summary>
    /// <param name="objectRow">The data lineage object row.</param>
    /// <param name="direction">The data flow direction.</param>
    public SynchronizationDataFlowObject(IDataLineageObjectRow objectRow, string direction)
    {
        // Source is always the User type for objects built from a row. The row's own source goes
        // to ObjectSource instead.
        Direction = direction;
        // The enum is stored in string form, the same shape Initialize reads from the
        // "object_type" column.
        ObjectType = SharedObjectTypeEnum.TypeToString(objectRow.Type);
        ObjectId = objectRow.ObjectId;
        Source = UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
        ObjectSchema = objectRow.Schema;
        ObjectName = objectRow.Name;
        ObjectExternalId = objectRow.ExternalId;
        ObjectSource = UserTypeEnum.TypeToString(objectRow.Source);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataFlowObject"/> class using table object data.
    /// </summary>
    /// <param name="tableObject">The data lineage table object.</param>
    /// <param name="direction">The data flow direction.</param>
    public SynchronizationDataFlowObject(IDataLineageTableObject tableObject, string direction)
    {
        Direction = direction;
        // The table object already carries type and source as strings, so they are copied without
        // the enum conversion the row constructor uses.
        ObjectType = tableObject.ObjectType;
        ObjectId = tableObject.Id;
        Source = UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
        ObjectSchema = tableObject.Schema;
        ObjectName = tableObject.Name;
        ObjectExternalId = tableObject.ExternalId;
        ObjectSource = tableObject.Source;
    }

    /// <summary>
    /// Initializes the object properties from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing the data.</param>
    public override void Initialize(DbDataReader data)
    {
        // Columns are read by name, so every name here must exist in the reader's result set.
        // Their order does not matter.
        Direction = data.Field<string>("direction");
        ObjectType = data.Field<string>("object_type");
        ObjectId = data.Field<int>("object_id");
        Source = data.Field<string>("source");
        ObjectSchema = data.Field<string>("object_schema");
        ObjectName = data.Field<string>("object_name");
        ObjectExternalId = data.Field<string>("object_external_id");
        ObjectSource = data.Field<string>("object_source");
    }
}
