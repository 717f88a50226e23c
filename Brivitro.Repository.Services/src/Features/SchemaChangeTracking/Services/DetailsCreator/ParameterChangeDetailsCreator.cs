/*
 * Lists the changed attributes of a procedure or report parameter: data length, data type, ordinal
 * position and parameter mode. Each pair goes through the shared comparison, which leaves out
 * unchanged values. A null change record yields no rows.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public class ParameterChangeDetailsCreator : BaseChangeDetailsCreator, IObjectChangeDetailsCreator
{
    public const string parameterMode = "Parameter mode";
    public readonly ParametersChanges parameterChanges;

    public ParameterChangeDetailsCreator(ParametersChanges parameterChanges)
    {
        this.parameterChanges = parameterChanges;
        // The operation is copied so the base class can swap the before and current values for a
        // deleted parameter.
        this.operation = this.parameterChanges?.Operation;
    }

    protected override IEnumerable<ChangeDetailsRowDTO> CreateDetails()
    {
        List<ChangeDetailsRowDTO> result = new List<ChangeDetailsRowDTO>();

        // A missing record gives an empty list instead of failing on the property reads below.
        if (parameterChanges == null)
        {
            return result;
        }

        result.Add(GetAttributeDetails(dataLength, parameterChanges.BeforeDataLength,
            parameterChanges.DataLength));
        result.Add(GetAttributeDetails(dataType, parameterChanges.BeforeDatatype, parameterChanges.Datatype));
        // The ordinal position is compared as text. Example: BeforeOrdinalPosition 2 and
        // OrdinalPosition 3 compare "2" with "3" and give a row.
        result.Add(GetAttributeDetails(ordinalPosition, parameterChanges.BeforeOrdinalPosition?.ToString(),
            parameterChanges.OrdinalPosition.ToString()));
        result.Add(GetAttributeDetails(parameterMode, parameterChanges.BeforeParameterMode,
            parameterChanges.ParameterMode));

        return result;
    }
}
