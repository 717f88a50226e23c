/*
 * Lists the changed attributes of a procedure: definition, function type, object type and subtype.
 * The labels for definition, object type and subtype are shared with the base class. A null change
 * record yields no rows.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public class ProcedureChangeDetailsCreator : BaseChangeDetailsCreator, IObjectChangeDetailsCreator
{
    public const string functionType = "Function type";
    private readonly ProceduresChanges procedureChanges;

    public ProcedureChangeDetailsCreator(ProceduresChanges procedureChanges)
    {
        this.procedureChanges = procedureChanges;
        // The operation is copied so the base class swaps before and current values when the
        // procedure was deleted.
        this.operation = this.procedureChanges?.Operation;
    }

    protected override IEnumerable<ChangeDetailsRowDTO> CreateDetails()
    {
        List<ChangeDetailsRowDTO> result = new List<ChangeDetailsRowDTO>();

        if (procedureChanges == null)
        {
            return result;
        }

        // Every attribute is compared as a string. A definition that differs in any way,
        // whitespace included, produces a row.
        result.Add(GetAttributeDetails(definition, procedureChanges.BeforeDefinition, procedureChanges.Definition));
        result.Add(GetAttributeDetails(functionType, procedureChanges.BeforeFunctionType, procedureChanges.FunctionType));
        result.Add(GetAttributeDetails(objectType, procedureChanges.BeforeObjectType, procedureChanges.ObjectType));
        result.Add(GetAttributeDetails(subtype, procedureChanges.BeforeSubtype, procedureChanges.Subtype));

        return result;
    }
}
