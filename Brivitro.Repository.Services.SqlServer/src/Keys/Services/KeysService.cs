/*
 * Reads keys (unique constraints) for paged lists, counts and column overviews through Sieve, and
 * supplies the key-specific hooks that the inherited custom field logic uses. The list methods
 * load custom field definitions, build a Sieve query over UniqueConstraints, project it with
 * KeyProjection and map each row to a KeyDTO with a fixed set of joins. The count methods apply
 * only Sieve filtering, so their totals ignore paging and sorting. GetUniqueConstraintsByColumnId
 * skips Sieve entirely and returns entities in the KeyOverview shape.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Projections;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Keys.Extensions;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Keys.Projections;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Persistence.Common.Extensions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Services;

public class KeysService(RepositoryDbContext repositoryContext, ISieveProcessor sieveProcessor) 
    : ObjectCustomFieldsService(repositoryContext), IKeysService
{
    /// <summary>
    /// Loads a Sieve page of keys with their columns, metadata and parent table, and the key custom
    /// field definitions.
    /// </summary>
    public async Task<CollectionDTO<KeyDTO>> GetKeys(SieveModel sieveModel, CancellationToken ct = default)
    {
        // The list view asks for columns, metadata and the parent table; the column overview below
        // leaves out the parent.
        KeysJoinsEnum.KeysJoins[] additionalEntities =
        [
            KeysJoinsEnum.KeysJoins.Columns, 
            KeysJoinsEnum.KeysJoins.Metadata,
            KeysJoinsEnum.KeysJoins.ParentDatabaseObject
        ];
        // The custom field definitions visible for keys go out with the collection.
        List<CustomFields> objectCustomFields = await GetAllCustomFields(ct);
        // Sieve filters, sorts and pages before the projection, so with a page size of 20 at most
        // 20 rows come back from the database.
        IQueryable<UniqueConstraints> query = sieveProcessor.Apply(sieveModel, RepositoryContext.UniqueConstraints,
                applyFiltering: true, applySorting: true, applyPagination: true)
            .Select(KeysProjections.KeyProjection);

        // The query runs first and SelectDTO is then applied in memory to each materialized row,
        // using the joins chosen above.
        IEnumerable<KeyDTO> keys = (await query.ToListAsync(ct)).Select(x => x.SelectDTO(additionalEntities)).ToList();
        return new CollectionDTO<KeyDTO>(keys, MapToDTO(objectCustomFields));
    }

    /// <summary>
    /// Counts with the same Sieve filters but no sorting or paging, so it gives the total across
    /// all pages for a SieveModel passed to GetKeys.
    /// </summary>
    public async Task<int> GetKeyCount(SieveModel sieveModel, CancellationToken ct = default)
    {
        return await sieveProcessor
            .ApplyFiltering(sieveModel, RepositoryContext.UniqueConstraints)
            .CountAsync(ct);
    }

    public async Task<CollectionDTO<KeyDTO>> GetColumnOverviewKeys(int columnId, SieveModel sieveModel,
        CancellationToken ct = default)
    {
        KeysJoinsEnum.KeysJoins[] additionalEntities = [KeysJoinsEnum.KeysJoins.Columns, KeysJoinsEnum.KeysJoins.Metadata];
        List<CustomFields> objectCustomFields = await GetAllCustomFields(ct);
        // The column condition is applied before Sieve, so any Sieve filters narrow only keys that
        // include the given column.
        IQueryable<UniqueConstraints> query = sieveProcessor.Apply(sieveModel, RepositoryContext.UniqueConstraints.Where(x => x.UniqueConstraintsColumns.Any(y => y.ColumnId == columnId)),
                applyFiltering: true, applySorting: true, applyPagination: true)
            .Select(KeysProjections.KeyProjection);

        IEnumerable<KeyDTO> keys = (await query.ToListAsync(ct)).Select(x => x.SelectDTO(additionalEntities)).ToList();

        return new CollectionDTO<KeyDTO>(keys, MapToDTO(objectCustomFields));
    }

    /// <summary>
    /// Uses the same column condition as GetColumnOverviewKeys, so its count matches that method's
    /// full result before paging.
    /// </summary>
    public async Task<int> GetColumnOverviewKeyCount(int columnId, SieveModel sieveModel, CancellationToken ct)
    {
        IQueryable<UniqueConstraints> predicate = RepositoryContext.UniqueConstraints
            .Where(x => x.UniqueConstraintsColumns.Any(y => y.ColumnId == columnId));
        return await sieveProcessor
            .ApplyFiltering(sieveModel, predicate)
            .CountAsync(ct);
    }

    /// <summary>
    /// Returns every key that includes the column, with no filtering, sorting or paging.
    /// </summary>
    public Task<List<UniqueConstraints>> GetUniqueConstraintsByColumnId(int columnId,
        CancellationToken cancellationToken = default)
    {
        return RepositoryContext.UniqueConstraints
            .Where(x => x.UniqueConstraintsColumns.Any(y => y.ColumnId == columnId))
            .Select(KeysProjections.KeyOverview)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Only custom fields whose KeyVisibility is true count as key fields.
    /// </summary>
    protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
    {
        return customField => customField.KeyVisibility == true;
    }

    /// <summary>
    /// The object type argument is ignored. The id is checked first, and a missing key raises
    /// ObjectNotFoundException. Otherwise the unique constraint entity itself is returned as the
    /// custom field data.
    /// </summary>
    protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType _)
    {
        CheckingParameters.CheckIfNonNegativeId(id);
        UniqueConstraints? uniqueConstraint = await RepositoryContext.UniqueConstraints
            .FirstOrDefaultAsync(x => x.UniqueConstraintId == id);

        return uniqueConstraint ?? throw new ObjectNotFoundException($"Key with provided ID ({id}) does not exist.");
    }
}
