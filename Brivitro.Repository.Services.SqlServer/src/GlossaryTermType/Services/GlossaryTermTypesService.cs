/*
 * Applies business checks around the term type repository and maps its results to DTOs. Create,
 * patch and delete call the validator before the repository write, so a rejected input never
 * reaches SaveChangesAsync. Patch and delete first load the type together with its term count,
 * pass both to the validator, then hand the loaded entity to the repository. Read methods pass
 * Sieve models straight through and convert entities to DTOs in memory.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntryType.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryTermType.Builders;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Features.GlossaryTermType.Interfaces;
using Sieve.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryTermType.Services;
public class GlossaryTermTypesService : IGlossaryTermTypesService
{
    private readonly IGlossaryTermTypesRepository glossaryTermTypesRepository;
    private readonly IGlossaryTermTypesServiceValidator glossaryTermTypesValidator;

    public GlossaryTermTypesService(
        IGlossaryTermTypesRepository glossaryTermTypesRepository,
        IGlossaryTermTypesServiceValidator glossaryTermTypesValidator
        )
    {
        this.glossaryTermTypesRepository = glossaryTermTypesRepository;
        this.glossaryTermTypesValidator = glossaryTermTypesValidator;
    }

    public async Task<int> CreateGlossaryTermTypeAsync(GlossaryTermTypeCreateDTO glossaryEntryTypeCreateDTO, CancellationToken cancellationToken)
    {
        await glossaryTermTypesValidator.ValidateCreateInput(glossaryEntryTypeCreateDTO, cancellationToken);
        return await glossaryTermTypesRepository.AddAsync(glossaryEntryTypeCreateDTO, cancellationToken);
    }

    public async Task<CollectionDTO<GlossaryTermTypeWithTermCountDTO>> GetTypesWithTermCountDTOsDataGridAsync(
        SieveModel sieveModel,
        CancellationToken cancellationToken)
    {
        List<GlossaryTermTypeWithTermCount> glossaryTermTypes = await glossaryTermTypesRepository.GetTypesWithTermCountDataGridAsync(sieveModel, cancellationToken);
        // Each entity and count pair becomes a flat DTO, with Id taken from TermTypeId and Count
        // from the database-computed TermCount.
        return new CollectionDTO<GlossaryTermTypeWithTermCountDTO>(glossaryTermTypes.Select(glossaryTermTypeWithTermCount => new GlossaryTermTypeWithTermCountDTO()
        {
            Id = glossaryTermTypeWithTermCount.GlossaryTermType.TermTypeId,
            Title = glossaryTermTypeWithTermCount.GlossaryTermType.Title,
            IconId = glossaryTermTypeWithTermCount.GlossaryTermType.IconId,
            ListName = glossaryTermTypeWithTermCount.GlossaryTermType.ListName,
            Count = glossaryTermTypeWithTermCount.TermCount
        }));
    }

    /// <summary>
    /// Delegates so the total reflects the same Sieve filtering used by the page query above.
    /// </summary>
    public Task<int> GetTypesWithTermCountDataGridCount(SieveModel sieveModel, CancellationToken ct = default)
    {
        return glossaryTermTypesRepository.GetTypesWithTermCountDataGridCount(sieveModel, ct);
    }

    public async Task<IEnumerable<GlossaryTermTypeDTO>> GetGlossaryEntryTypeDTOs(CancellationToken cancellationToken)
    {
        var models = await glossaryTermTypesRepository.GetOrderedTypesAsync(cancellationToken);
        var builder = new GlossaryTermTypeDTOBuilder();

        // The Select is deferred: builder.Build runs only when the caller enumerates the result,
        // and one builder instance is reused for every type.
        return models.Select(x => builder.Build(x));
    }

    public async Task PatchGlossaryTermTypeAsync(GlossaryTermTypePatchDTO glossaryEntryTypePatchDTO, CancellationToken cancellationToken)
    {
        // Loads by id through GetTypeById, which also matches types without a Code, unlike the
        // list and grid queries.
        GlossaryTermTypeWithTermCount glossaryTermTypeWithTermCount = await glossaryTermTypesRepository.GetGlossaryEntryTypeWithTermsCountByIdAsync(glossaryEntryTypePatchDTO.Id, cancellationToken);
        await glossaryTermTypesValidator.ValidatePatchInput(glossaryTermTypeWithTermCount, glossaryEntryTypePatchDTO, cancellationToken);
        // Runs only after validation returns; the repository then overwrites Title, Code, ListName
        // and IconId and saves.
        await glossaryTermTypesRepository.PatchAsync(glossaryTermTypeWithTermCount.GlossaryTermType, glossaryEntryTypePatchDTO, cancellationToken);
    }

    public async Task DeleteGlossaryTermTypeAsync(int id, CancellationToken cancellationToken)
    {
        GlossaryTermTypeWithTermCount glossaryTermTypeWithTermCountDTO = await glossaryTermTypesRepository.GetGlossaryEntryTypeWithTermsCountByIdAsync(id, cancellationToken);
        // The loaded pair, including its term count, goes to the validator before removal.
        await glossaryTermTypesValidator.ValidateDeleteInput(glossaryTermTypeWithTermCountDTO, cancellationToken);
        await glossaryTermTypesRepository.RemoveAsync(glossaryTermTypeWithTermCountDTO.GlossaryTermType, cancellationToken);
    }
}
