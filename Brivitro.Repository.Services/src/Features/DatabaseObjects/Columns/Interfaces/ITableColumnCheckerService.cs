/*
 * Declares one asynchronous yes-or-no check on a column id, with no cancellation token.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces
{
    public interface ITableColumnCheckerService
    {
        Task<bool> IsTableColumn(int columnId);
    }
}
