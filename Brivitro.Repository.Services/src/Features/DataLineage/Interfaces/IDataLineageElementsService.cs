/*
 * Maps a list of DataColumnsFlows to a list of BaseAssetQueryModel elements, asynchronously with a
 * cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.Interfaces
{
    public interface IDataLineageElementsService
    {
        Task<IList<BaseAssetQueryModel>> GetElements(List<DataColumnsFlows> elementFlows, CancellationToken ct);
    }
}
