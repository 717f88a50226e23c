/*
 * Looks up stored column metadata for a set of column ids and returns each matching column's id,
 * name, path and datatype as ColumnQueryData, reading through the injected repository context.
 */
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Persistence.Features.DataQuality.Instances;

public class FailedRowsRepositoryDataProvider : IFailedRowsRepositoryDataProvider
{
    private readonly CustomRepositoryContext context;

    public FailedRowsRepositoryDataProvider(CustomRepositoryContext customRepositoryContext)
    {
        context = customRepositoryContext;
    }

    public List<ColumnQueryData> GetColumnsQueryData(int[] columnIds)
    {
        List<ColumnQueryData> columns = new();
        // Only ids that match a stored column produce entries, so unknown ids are dropped, a
        // repeated id still yields one entry, and an empty array gives an empty list. Order
        // follows the database, not columnIds.
        columns.AddRange(context.Columns
            .Where(column => columnIds.Contains(column.ColumnId))
            .Select(column => new ColumnQueryData
            {
                ColumnId = column.ColumnId,
                Name = column.Name,
                Path = column.Path,
                ColumnDatatype = column.Datatype
            }));
        return columns;
    }
}
