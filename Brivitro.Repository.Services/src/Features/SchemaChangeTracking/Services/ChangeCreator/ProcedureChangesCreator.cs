/*
 * Builds one flat list of change rows from procedure change records and their parameter change
 * records. Each procedure row is keyed P_ plus its procedure id and has no parent. Each parameter
 * row is keyed PM_ plus its parameter id and points back to its procedure by P_ key and id. All
 * procedure rows come first, followed by all parameter rows.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.ChangeCreator;

public class ProcedureChangesCreator : IProcedureChangesCreator
{
    public IEnumerable<ObjectChangeDTO> GetChanges(IEnumerable<ProceduresChanges> procedureChanges, IEnumerable<ParametersChanges> parametersChanges)
    {
        // Built first so that each procedure row can ask whether any parameter row belongs to it;
        // the same sequence is also appended to the output.
        IEnumerable<ObjectChangeDTO> minorProcedureChanges = GetMinorChanges(parametersChanges);
        // Example: procedure id 42 with one parameter change whose ProcedureId is 42 gives key
        // P_42, two null parent values and a true last argument; a procedure with no matching
        // parameter gets false.
        return procedureChanges.Select(x => new ObjectChangeDTO(
            x.Id,
            DisplayNameHelper.GetDisplayName(x.Schema, x.Name),
            x.Operation,
            ClassService.GetClass(x.ObjectType),
            TypeService.GetType(x.ObjectType, x.Subtype),
            x.Description,
            x.ProcedureId,
            $"P_{x.ProcedureId}",
            null,
            null,
            minorProcedureChanges.Count(y => y.ParentObjectId == x.ProcedureId) > 0
        )).Concat(minorProcedureChanges);
    }

    private IEnumerable<ObjectChangeDTO> GetMinorChanges(IEnumerable<ParametersChanges> parametersChanges)
    {
        // Parameter rows always carry false as the last argument, so they never report children of
        // their own.
        return parametersChanges
            .Select(x => new ObjectChangeDTO(x.Id,
                x.Name,
                x.Operation,
                ClassService.GetClass("PARAMETER"),
                ClassService.GetClass("PARAMETER"),
                x.Description,
                x.ParameterId,
                $"PM_{x.ParameterId}",
                $"P_{x.ProcedureId}",
                x.ProcedureId,
                false));
    }
}
