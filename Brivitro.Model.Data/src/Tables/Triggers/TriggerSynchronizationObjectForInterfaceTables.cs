/*
 * A variant of the synchronization trigger record whose reader constructor replaces a null, empty
 * or whitespace TableSchema with an empty string, so "  " becomes "". The parameterless
 * constructor does no such normalization.
 */
using System.Collections.Generic;
using System.Data.Common;
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
namespace Brivitro.Model.Data.Tables.Triggers;

public class TriggerSynchronizationObjectForInterfaceTables : TriggerSynchronizationObject
{
    public TriggerSynchronizationObjectForInterfaceTables() : base()
    {
    }

    public TriggerSynchronizationObjectForInterfaceTables(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);

        if (string.IsNullOrWhiteSpace(TableSchema))
        {
            TableSchema = string.Empty;
        }
    }
}
