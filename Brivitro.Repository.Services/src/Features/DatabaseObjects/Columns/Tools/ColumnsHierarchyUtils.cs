/*
 * Orders columns depth first, so each column is followed by its children and their descendants, by
 * walking Level and ParentId and appending to the caller's list.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Tools;

using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

public static class ColumnsHierarchyUtils
{
    /// <summary>
    /// Assumes that the collection contains all the columns, and are sorted by path.
    /// </summary>
    public static IEnumerable<Columns> GetColumnsInHierarchicalOrder(IList<Columns> result, IEnumerable<Columns> columns, int? parentColumnId, int level)
    {
        var columnsInLevel = columns.Where(x => x.Level == level);
        // Recursion stops once no column has the requested level.
        if (columnsInLevel.Count() == 0)
        {
            return result;
        }

        foreach (var column in columnsInLevel.Where(x => x.ParentId == parentColumnId))
        {
            result.Add(column);
            // The recursive return value is ignored because the call appends to the same result
            // list.
            GetColumnsInHierarchicalOrder(result, columns, column.ColumnId, column.Level + 1);
        }

        return result;
    }
}
