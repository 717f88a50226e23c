using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Model.Data.Procedures.Procedures;

/// <summary>
/// A procedure row read from a query result, with an optional linked source and parent object.
/// </summary>
public class ProcedureObject : ExtendedBaseDataObjectWithCustomFieldsAndExternalId, IExtendedBaseDataObjectWithCustomFields,
        IObjectWithParent
{
    #region Properties

    public string Definition { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public string DescriptionSource { get; private set; }
    public string Language { get; set; }
    public int? ParentId { get; private set; }
    public string ParentObjectType { get; private set; }

    #endregion

    #region Constructor

    public ProcedureObject()
    {
    }

    public ProcedureObject(DbDataReader data) : this()
    {
        Initialize(data);
    }

    #endregion

    #region Methods

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// LinkedSourceId is set here before base.Initialize(data), so it must be present in the result
    /// set.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        Definition = data.Field<string>("definition");
        Description = data.Field<string>("description");
        DescriptionPlain = data.Field<string>("description_plain");
        DescriptionSource = data.Field<string>("description_source");
        Language = data.Field<string>("language");
        LinkedSourceId = data.Field<int?>("linked_source_id");

        // A null ParentId means the procedure has no parent; both parent fields are set only from
        // a data reader.
        ParentId = data.Field<int?>("parent_id");
        ParentObjectType = data.Field<string>("parent_object_type");

        base.Initialize(data);
    }

    #endregion
}
