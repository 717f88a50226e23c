/*
 * Reads and writes glossary term type rows through the Entity Framework context and shapes them
 * for grids and link lists. Listing and grid queries start from a private base query that drops
 * types with no Code and applies the Sort extension. As a result, the list, the paged grid and its
 * total count all see the same set of rows. Grid methods hand that query to the Sieve processor,
 * while single-type lookups go through GetTypeById, which keeps Code-less types. Each write
 * commits its own SaveChangesAsync.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Converters;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryType.Extensions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryTermType.Services;
public class GlossaryTermTypesRepository : IGlossaryTermTypesRepository
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IGlossaryTermsQueryService glossaryTermsQueryService;
    private readonly ISieveProcessor sieveProcessor;

    public GlossaryTermTypesRepository(
        RepositoryDbContext customRepositoryDbContext,
        IGlossaryTermsQueryService glossaryTermsQueryService,
        ISieveProcessor sieveProcessor)
    {
        repositoryDbContext = customRepositoryDbContext;
        this.glossaryTermsQueryService = glossaryTermsQueryService;
        this.sieveProcessor = sieveProcessor;
    }

    public async Task<int> AddAsync(GlossaryTermTypeCreateDTO glossaryEntryTypeCreateDTO, CancellationToken cancellationToken)
    {
        GlossaryTermTypes glossaryTermTypes = GlossaryTermTypesConverter.Convert(glossaryEntryTypeCreateDTO);
        await repositoryDbContext.AddAsync(glossaryTermTypes, cancellationToken);
        await repositoryDbContext.SaveChangesAsync(cancellationToken);

        // Read after SaveChangesAsync, because a key generated by the database is only written
        // back to the entity once the insert has run.
        return glossaryTermTypes.TermTypeId;
    }

    public Task<GlossaryTermTypes> FirstOrDefaultByNameAsync(string name, CancellationToken cancellationToken)
    {
        return repositoryDbContext.GlossaryTermTypes
            .FirstOrDefaultAsync(x => x.Title == name, cancellationToken);
    }

    public Task<GlossaryTermTypes> FirstOrDefaultByListNameAsync(string listName, CancellationToken cancellationToken)
    {
        return repositoryDbContext.GlossaryTermTypes
            .FirstOrDefaultAsync(x => x.ListName == listName, cancellationToken);
    }

    public IQueryable<GlossaryTermTypes> GetTypeById(int typeId)
    {
        return repositoryDbContext.GlossaryTermTypes.Where(x => x.TermTypeId == typeId);
    }

    public Task<List<GlossaryTermTypes>> GetOrderedTypesAsync(CancellationToken ct = default)
    {
        return GetOrderedTypesQuery().ToListAsync(ct);
    }

    /// <summary>
    /// Builds one SQL query in which the term count is a per-row subquery rather than loaded terms;
    /// returns null when no type has this id.
    /// </summary>
    public Task<GlossaryTermTypeWithTermCount> GetGlossaryEntryTypeWithTermsCountByIdAsync(int id, CancellationToken cancellationToken)
    {
        return GetTypeById(id).Select(glossaryTermType => new GlossaryTermTypeWithTermCount
        {
            GlossaryTermType = glossaryTermType,
            TermCount = glossaryTermType.GlossaryTerms.Count()
        }).FirstOrDefaultAsync(cancellationToken);
    }

    public Task<int> GetGlossaryEntryTypesCountAsync(CancellationToken cancellationToken)
    {
        return repositoryDbContext.GlossaryTermTypes.CountAsync(cancellationToken);
    }

    public async Task<List<GlossaryTermTypeWithTermCount>> GetTypesWithTermCountDataGridAsync(SieveModel sieveModel, CancellationToken ct)
    {
        IQueryable<GlossaryTermTypes> query = GetOrderedTypesQuery();

        // Apply runs Sieve filtering, sorting and paging, so only the requested page is projected,
        // and each row's TermCount is computed in the database.
        return await sieveProcessor.Apply(sieveModel, query).Select(glossaryTermType => new GlossaryTermTypeWithTermCount
        {
            GlossaryTermType = glossaryTermType,
            TermCount = glossaryTermType.GlossaryTerms.Count()
        }).ToListAsync(ct);
    }

    public Task<int> GetTypesWithTermCountDataGridCount(SieveModel sieveModel, CancellationToken ct = default)
    {
        IQueryable<GlossaryTermTypes> query = GetOrderedTypesQuery();
        // Only filtering is applied, not sorting or paging, so this gives the total number of
        // matching rows the grid needs for its pager, starting from the same base query as the
        // page itself.
        return sieveProcessor.ApplyFiltering(sieveModel, query).CountAsync(ct);
    }

    public async Task<List<ObjectLinkDTO>> GetTermsWithCounts(int glossaryId, CancellationToken cancellationToken)
    {
        // Selects the terms of one glossary whose type has a Code, groups them by type and counts
        // each group, giving one link row per term type; for example, 3 terms of one type and 1 of
        // another yield two rows with Count 3 and 1.
        var query = (await glossaryTermsQueryService.GetBaseTermsQuery(term => term.DatabaseId == glossaryId && term.Type.Code != null, cancellationToken))
            .Sort().GroupBy(term => term.Type)
            .Select(group => new LinkQueryModel()
            {
                ObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term),
                IconId = group.Key.IconId,
                ListName = group.Key.ListName,
                SubType = group.Key.Code,
                Count = group.Count()
            })
            .Select(group => new ObjectLinkDTO(group));

        return await query.ToListAsync(cancellationToken);
    }

    public async Task PatchAsync(GlossaryTermTypes glossaryTermType, GlossaryTermTypePatchDTO glossaryEntryTypePatchDTO, CancellationToken cancellationToken)
    {
        glossaryTermType.Title = glossaryEntryTypePatchDTO.Name;
        // Code is always derived from the new Name in upper case, for example Name "Acronym" gives
        // Code "ACRONYM"; ToUpper uses the current culture.
        glossaryTermType.Code = glossaryEntryTypePatchDTO.Name.ToUpper();
        glossaryTermType.ListName = glossaryEntryTypePatchDTO.ListName;
        glossaryTermType.IconId = glossaryEntryTypePatchDTO.IconId;
        // Update marks the entity and all its properties as modified, so every column is written,
        // not only the four set above.
        repositoryDbContext.Update(glossaryTermType);
        await repositoryDbContext.SaveChangesAsync(cancellationToken);
    }

    public async Task RemoveAsync(GlossaryTermTypes glossaryTerm, CancellationToken cancellationToken)
    {
        repositoryDbContext.GlossaryTermTypes.Remove(glossaryTerm);
        await repositoryDbContext.SaveChangesAsync(cancellationToken);
    }

    private IQueryable<GlossaryTermTypes> GetOrderedTypesQuery()
    {
        // Shared by the list, the grid and the grid count so all three agree on which rows exist
        // and in what order.
        return repositoryDbContext.GlossaryTermTypes.Where(x => x.Code != null).Sort();
    }
}
