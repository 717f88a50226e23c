/*
 * Builds one flat list of change rows from report change records and their parameter and column
 * change records. Each report row is keyed R_ plus its report id, has no parent, and is flagged
 * when any parameter or column row has that report id as ParentObjectId. Parameter rows (PM_ keys)
 * and column rows (C_ keys) carry the R_ key and id of their report as parent. The output holds
 * report rows, then parameter rows, then column rows, each in input order.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.ChangeCreator;

public class ReportChangesCreator : IReportChangesCreator
{
    public IEnumerable<ObjectChangeDTO> GetChanges(IEnumerable<ReportsChanges> reportChanges, IEnumerable<ParametersChanges> parametersChanges, IEnumerable<ColumnsChanges> columnsChanges)
    {
        // The minor rows are built before the report rows because each report row checks them for
        // children, and they are then appended after the reports.
        IEnumerable<ObjectChangeDTO> minorChanges = GetMinorChanges(parametersChanges, columnsChanges);
        return reportChanges.Select(x => new ObjectChangeDTO(
            x.Id,
            DisplayNameHelper.GetDisplayName(x.Schema, x.Name),
            x.Operation,
            ClassService.GetClass(x.ObjectType),
            TypeService.GetType(x.ObjectType, x.Subtype),
            x.Description,
            x.ReportId,
            $"R_{x.ReportId}",
            null,
            null,
            minorChanges.Any(y => y.ParentObjectId == x.ReportId)
        )).Concat(minorChanges);
    }

    private IEnumerable<ObjectChangeDTO> GetMinorChanges(IEnumerable<ParametersChanges> parametersChanges, IEnumerable<ColumnsChanges> columnsChanges)
    {
        // Example: a parameter change with ParameterId 7 and ReportId 3 gets key PM_7, parent key
        // R_3 and parent id 3, so report 3 is flagged.
        IEnumerable<ObjectChangeDTO> parameters = parametersChanges
            .Select(x => new ObjectChangeDTO(x.Id,
                x.Name,
                x.Operation,
                ClassService.GetClass("PARAMETER"),
                ClassService.GetClass("PARAMETER"),
                x.Description,
                x.ParameterId,
                $"PM_{x.ParameterId}",
                $"R_{x.ReportId}",
                x.ReportId,
                false));
        
        // Column rows take their type from the column's ItemType, so two columns of the same class
        // can differ in type.
        IEnumerable<ObjectChangeDTO> columns = columnsChanges
            .Select(x => new ObjectChangeDTO(x.Id,
                x.ColumnName,
                x.Operation,
                ClassService.GetClass("COLUMN"),
                TypeService.GetType("COLUMN", x.ItemType),
                x.Description,
                x.ColumnId,
                $"C_{x.ColumnId}",
                $"R_{x.ReportId}",
                x.ReportId,
                false));

        // Parameter rows are placed ahead of column rows, so callers see every report parameter
        // before any report column.
        return parameters.Concat(columns);
    }
}
