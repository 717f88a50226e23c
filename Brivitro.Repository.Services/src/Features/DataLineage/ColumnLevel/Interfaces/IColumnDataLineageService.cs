/*
 * Builds the column lineage DTO for an object id within an object type context string, with no
 * cancellation token.
 */
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.DTO;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces
{
    public interface IColumnDataLineageService
    {
        Task<ColumnDataLineageDTO> GetData(
            int objectId, string objectTypeContext);
    }
}
