/*
 * Loads the DataColumnsFlows entities matching a GetElementFlowsQuery as a List, the form that the
 * nodes and elements services accept.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DataLineage.Models.Queries;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.Interfaces.Queries
{
    public interface IDataColumnsFlowsQueryService
    {
        Task<List<DataColumnsFlows>> GetElementFlows(GetElementFlowsQuery query, CancellationToken ct);
    }
}
