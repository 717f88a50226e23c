/*
 * Answers whether a column belongs to a table by checking that its TableId is set, and reads only
 * that flag from the database. An unknown column id gives false, because FirstOrDefaultAsync
 * returns the default bool when no row matches.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services.Queries;

public class TableColumnCheckerService : BaseService, ITableColumnCheckerService
{
    public TableColumnCheckerService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task<bool> IsTableColumn(int columnId)
    {
        return RepositoryContext.Columns
            .Where(x => x.ColumnId == columnId)
            .Select(x => x.TableId.HasValue)
            .FirstOrDefaultAsync();
    }
}
