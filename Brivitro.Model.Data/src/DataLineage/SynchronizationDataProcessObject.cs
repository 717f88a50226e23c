using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.DataLineage;

/// <summary>
/// Represents a data process connection used during data lineage synchronization.
/// </summary>
public class SynchronizationDataProcessObject : BaseDataProcessObject, IInitializable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataProcessObject"/> class.
    /// </summary>
    public SynchronizationDataProcessObject() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataProcessObject"/> class using object row data.
    /// </summary>
    /// <param name="objectRow">The data lineage object row.</param>
    /// <param name="processName">The name of the process.</param>
    public SynchronizationDataProcessObject(IDataLineageObjectRow objectRow, string processName = "Default process") 
    {
        // processName is "Default process" when the caller passes none.
        Name = processName;
        ProcessorId = objectRow.ObjectId;
        ProcessorExternalId = objectRow.ExternalId;
        ProcessorType = SharedObjectTypeEnum.TypeToString(objectRow.Type);
        // Source is always the User type here. Only Initialize takes Source from data.
        Source = UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
        // The row's Definition becomes the process Script.
        Script = objectRow.Definition;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SynchronizationDataProcessObject"/> class using database data.
    /// </summary>
    /// <param name="data">The database data reader.</param>
    public SynchronizationDataProcessObject(DbDataReader data)
    {
        // Initialize is overridable, so a subclass override runs here before the subclass
        // constructor body.
        Initialize(data);
    }

    /// <summary>
    /// Initializes the object properties from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing the data.</param>
    public override void Initialize(DbDataReader data)
    {
        Name = data.Field<string>("name");
        ProcessorId = data.Field<int>("processor_id");
        ProcessorType = data.Field<string>("processor_type");
        ProcessorExternalId = data.Field<string>("processor_external_id");
        Source = data.Field<string>("source");
        Script = data.Field<string>("script");
    }
}
