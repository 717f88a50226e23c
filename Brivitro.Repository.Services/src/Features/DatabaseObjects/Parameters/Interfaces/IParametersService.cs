/*
 * Declares a parameter service that extends IObjectCustomFields with a SieveModel-driven
 * collection query and a matching count. Neither method takes an id, so the only input besides the
 * token is the SieveModel.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces
{
	public interface IParametersService : IObjectCustomFields
    {
		Task<CollectionDTO<ParameterDTO>> GetObjects(SieveModel sieveModel, CancellationToken ct = default);
		Task<int> GetObjectCount(SieveModel sieveModel, CancellationToken ct = default);
    }
}
