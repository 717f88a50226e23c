/*
 * Splits key and constraint services into a read side and a write side. IKeysService reads keys
 * through Sieve models, both in general and for one column's overview, each with a matching count
 * method. It also returns unique constraints by column id. The write side combines the update and
 * create interfaces and the custom-field marker, and adds Delete.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Keys.Interfaces
{
    public interface IKeysService : IObjectCustomFields
    {
        Task<Persistence.Common.Models.CollectionDTO<KeyDTO>> GetKeys(Sieve.Models.SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetKeyCount(Sieve.Models.SieveModel sieveModel, CancellationToken ct = default);
        Task<System.Collections.Generic.List<EntityFrameworkModel.Models.UniqueConstraints>> GetUniqueConstraintsByColumnId(int columnId, CancellationToken cancellationToken = default);
        /// <summary>
        /// The column-scoped read pairs with GetColumnOverviewKeyCount. Both take the column id and
        /// a SieveModel, so pass the same pair to each.
        /// </summary>
        Task<Persistence.Common.Models.CollectionDTO<KeyDTO>> GetColumnOverviewKeys(int columnId, Sieve.Models.SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetColumnOverviewKeyCount(int columnId, Sieve.Models.SieveModel sieveModel, CancellationToken ct = default);
    }

    /// <summary>
    /// No write-side member takes a cancellation token.
    /// </summary>
    public interface IConstraintUpdateService
    {
        Task<string> UpdateName(int id, string title);
        Task<KeyDTO> Update(KeyUpdateDTO model);
        /// <summary>
        /// Returns a string array, where UpdateName and UpdateDescription each return one string.
        /// </summary>
        Task<string[]> UpdateCustomField(int id, string fieldName, string value);
        Task<string> UpdateDescription(int id, string description);
    }

    public interface IConstraintCreateService
    {
        Task<KeyDTO> Create(KeyCreateDTO createDTO);
    }

    /// <summary>
    /// A caller that only creates can depend on IConstraintCreateService alone instead of this
    /// combined interface.
    /// </summary>
    public interface IConstraintWriteService : ICustomFieldsWriteMarkerService, IConstraintUpdateService, IConstraintCreateService
    {
        Task Delete(int id);
    }
}
