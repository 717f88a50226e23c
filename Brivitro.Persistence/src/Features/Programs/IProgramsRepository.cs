/*
 * Declares data access for programs on top of the shared asset repository. Programs are addressed
 * by an integer program id, and attaching works on a Procedures entity. Reads return simple
 * domain, area, glossary entry and parameter responses plus custom fields, and custom fields can
 * be written back. Every member that takes a token lets callers omit it.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.Parameters;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Programs;

public interface IProgramsRepository : IAssetRepository
{
    /// <summary>
    /// Synchronous and takes the Procedures entity type, fully qualified because of the sibling
    /// Procedures namespace.
    /// </summary>
    void Attach(Brivitro.Repository.EntityFrameworkModel.Models.Procedures procedure);
    Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(
        int programId,
        CancellationToken cancellationToken = default);
    Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(
        int programId,
        CancellationToken cancellationToken = default);
    Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(
        int programId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The only read here that also takes query parameters, used to shape the parameter list.
    /// </summary>
    Task<IEnumerable<SimpleParameterResponse>> GetParametersByIdAsync(
        int programId,
        ParametersQueryParameters parametersQueryParameters,
        CancellationToken cancellationToken = default);
    Task<bool> ExistsAsync(int programId, CancellationToken cancellationToken = default);
    Task<CustomFieldCollection> GetCustomFieldsAsync(int programId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a read-only list, so the repository receives the custom field infos without a way to
    /// change that list.
    /// </summary>
    Task PutCustomFieldsAsync(int programId, IReadOnlyList<CustomFieldInfo> customFieldsInfo, CancellationToken cancellationToken = default);
}
