/*
 * Builds a synchronization parameter from an Azure Data Factory AdfParameter, reusing the base
 * fields and their custom-field handling.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.AzureDataFactory;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Neo4j;

namespace Brivitro.Model.Data.Procedures.Parameters;

public class ParameterSynchronizationObjectForAzureDataFactory : ParameterSynchronizationObject
{
    /// <summary>
    /// The implicit base constructor has already called Initialize() before this body runs, so base
    /// initialization happens once before ObjectsToLoadCustomFields is set and again through
    /// Initialize(data).
    /// </summary>
    public ParameterSynchronizationObjectForAzureDataFactory(AdfParameter data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public void Initialize(AdfParameter data)
    {
        this.DatabaseName = data.DatabaseName;
        this.ProcedureName = data.ProcedureName;
        // Schema is always empty for this source; DataLength and Description are not set by this
        // overload.
        this.ProcedureSchema = string.Empty;
        this.Name = data.Name;
        this.Position = data.Position;
        this.ParameterMode = data.ParameterMode;
        // Lowercasing first lets ToTitleCase capitalize words it would leave untouched in all
        // caps, e.g. STRING becomes String; a null Datatype throws here.
        this.Datatype = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(data.Datatype.ToLower());
        base.Initialize();
    }
}
