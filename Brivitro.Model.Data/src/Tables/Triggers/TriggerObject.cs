/*
 * Carries one trigger row: ids, name, description, timing flags (before, after, instead of), event
 * flags (insert, update, delete), a disabled state, definition text, status, type, subtype and
 * when-run text, plus the data it inherits from CustomFieldsData. Initialize reads each column by
 * name as a plain bool, int or string, and then passes the row to the base initializer so the
 * inherited part loads from the same record.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Triggers;

public class TriggerObject : CustomFieldsData, IInitializable, IBasicIdentification, IDescription, IStatus
{
    #region properties

    public int TriggerId { get; set; }
    public int TableId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public bool Before { get; set; }
    public bool After { get; set; }
    public bool InsteadOf { get; set; }
    public bool OnInsert { get; set; }
    public bool OnUpdate { get; set; }
    public bool OnDelete { get; set; }
    public bool Disabled { get; set; }
    public string Definition { get; set; }
    public string Status { get; set; }
    public string Type { get; set; }
    public string Subtype { get; set; }
    public string WhenRun { get; set; }

    #endregion

    #region constructors

    public TriggerObject()
    {
    }

    public TriggerObject(DbDataReader data)
    {
        Initialize(data);
    }

    #endregion

    #region initialization

    /// <summary>
    /// This override replaces the base initializer, so the closing base call must stay for the
    /// inherited data to be filled at all.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        TableId = data.Field<int>("table_id");
        Name = data.Field<string>("name");
        Type = data.Field<string>("type");
        Subtype = data.Field<string>("subtype");
        Description = data.Field<string>("description");
        // Flag columns are read directly as non-nullable bool, unlike the synchronization record,
        // which converts integer flags.
        Before = data.Field<bool>("before");
        After = data.Field<bool>("after");
        InsteadOf = data.Field<bool>("instead_of");
        OnInsert = data.Field<bool>("on_insert");
        OnUpdate = data.Field<bool>("on_update");
        OnDelete = data.Field<bool>("on_delete");
        Disabled = data.Field<bool>("disabled");
        Status = data.Field<string>("status");
        TriggerId = data.Field<int>("trigger_id");
        WhenRun = data.Field<string>("when_run");
        Definition = data.Field<string>("definition");

        base.Initialize(data);
    }

    #endregion
}
