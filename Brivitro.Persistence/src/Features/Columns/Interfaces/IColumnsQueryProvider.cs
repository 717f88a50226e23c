using Brivitro.Persistence.Features.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Columns.Interfaces;

/// <summary>
/// Column queries built on the permission-aware base query.
/// </summary>
internal interface IColumnsQueryProvider : IQueryProvider<Repository.EntityFrameworkModel.Models.Columns>
{
    /// <summary>
    /// Takes the column entity, not its id, and matches other columns by title or name.
    /// </summary>
    Task<IQueryable<Repository.EntityFrameworkModel.Models.Columns>> GetSimilarColumnsByTitleOrNameQueryAsync(
        Repository.EntityFrameworkModel.Models.Columns column, CancellationToken cancellationToken);

    /// <summary>
    /// Finds columns that share glossary terms with the given column.
    /// </summary>
    Task<IQueryable<ColumnsLinkedByTermsModel>> GetLinkedColumnsByTermsQueryAsync(int columnId,
        CancellationToken cancellationToken);
}
