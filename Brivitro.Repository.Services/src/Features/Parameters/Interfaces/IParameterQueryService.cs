/*
 * Declares parameter reads: page data for one parameter as a DTO, and a Sieve-driven list of
 * parameter entities with a matching count.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Sieve.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;

namespace Brivitro.Repository.Services.Features.Parameters.Interfaces;

public interface IParameterQueryService
{
    Task<ParameterDTO> GetPageData(int id, CancellationToken ct = default);

    /// <summary>
    /// Returns entity models rather than DTOs, unlike GetPageData.
    /// </summary>
    Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Parameters>> GetParameters(SieveModel sieveModel, CancellationToken ct = default);

    Task<int> GetParameterCount(SieveModel sieveModel, CancellationToken ct = default);
}
