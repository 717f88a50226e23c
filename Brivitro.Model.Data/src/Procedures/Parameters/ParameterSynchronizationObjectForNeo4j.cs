/*
 * Builds a synchronization parameter from a Neo4jParameter, taking the database name as a separate
 * argument because Initialize(Neo4jParameter) does not set it.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Neo4j;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Procedures.Parameters;

public class ParameterSynchronizationObjectForNeo4j : ParameterSynchronizationObject
{

    /// <summary>
    /// As with every subclass, the base constructor has already run Initialize() before this body.
    /// </summary>
    public ParameterSynchronizationObjectForNeo4j(Neo4jParameter data, string dbname, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        // Set before Initialize(data), which copies the remaining fields; DataLength and
        // Description stay unset.
        this.DatabaseName = dbname;
        Initialize(data);
    }

    public override void Initialize()
    {
        base.Initialize();
    }
    public void Initialize(Neo4jParameter data)
    {
        this.ProcedureName = data.ProcedureName;
        this.ProcedureSchema = data.ProcedureSchema;
        this.Name = data.Name;
        this.ParameterMode = data.ParameterMode;
        this.Datatype = data.Datatype;
        this.Position = data.Position;
        base.Initialize();
    }
}
