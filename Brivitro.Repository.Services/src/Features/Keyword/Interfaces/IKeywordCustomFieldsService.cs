/*
 * Looks up the int custom field ids for column, table and report tags, one cancellable method per
 * kind.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordCustomFieldsService
    {
        Task<int> GetColumnTagCustomFieldId(CancellationToken cancellationToken);
        Task<int> GetTablesTagCustomFieldId(CancellationToken cancellationToken);
        Task<int> GetReportsTagCustomFieldId(CancellationToken cancellationToken);
    }
}
