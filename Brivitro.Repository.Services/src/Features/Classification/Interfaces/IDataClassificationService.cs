using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Sieve.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Classification.Interfaces;
/// <summary>
/// Paged, filtered access to values classified under one classificator; Sieve applies filtering,
/// sorting and paging.
/// </summary>
public interface IDataClassificationService
{
    Task<CollectionDTO<ClassifiedDataDTO>> GetClassifiedDataByField(int classificatorId, int fieldId, SieveModel sieveModel, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the same field id and Sieve model as the paged query so the total matches the filtered list.
    /// </summary>
    Task<int> GetClassifiedDataByFieldCount(int classificatorId, int fieldId, SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<CollectionDTO<ClassifiedDataDTO>> GetClassifiedDataByValue(int classificatorId, string value, SieveModel sieveModel, CancellationToken cancellationToken = default);
    /// <summary>
    /// Gives the total for the value query with the same filters, for paging.
    /// </summary>
    Task<int> GetClassifiedDataByValueCount(int classificatorId, string value, SieveModel sieveModel, CancellationToken cancellationToken = default);
}
