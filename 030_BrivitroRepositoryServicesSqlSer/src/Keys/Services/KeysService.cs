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
using Brivitro.Shared.Extensions;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Services;

public class KeysService(RepositoryDbContext repositoryContext, ISieveProcessor sieveProcessor) 
    : ObjectCustomFieldsService(repositoryContext), IKeysService
{
    /// <summary>
    /// Loads keys with their columns, properties and the joins needed to filter by a referenced
    /// schema, database or data source.
    /// </summary>
    public async Task<CollectionDTO<KeyDTO>> GetKeys(SieveModel sieveModel, CancellationToken ct = default)
    {
        KeysJoinsEnum.KeysJoins[] additionalEntities =
        [
            KeysJoinsEnum.KeysJoins.KeyColumns, 
            KeysJoinsEnum.KeysJoins.Properties,
            KeysJoinsEnum.KeysJoins.ReferencesTableColumn,
            KeysJoinsEnum.KeysJoins.SchemaForReferenceFilter,
            KeysJoinsEnum.KeysJoins.DatabaseForReferenceFilter,
            KeysJoinsEnum.KeysJoins.DataSourceForReferenceFilter
        ];
        // Custom fields for the Key object type are loaded first so Sieve can filter and sort on
        // them.
        List<CustomFields> objectCustomFields = await GetCustomFields(ObjectTypeEnum.ObjectType.Key);
        IQueryable<UniqueConstraints> query = sieveProcessor.ToCachedEndpointQuery<UniqueConstraints, KeyDTO>
            (RepositoryContext.UniqueConstraints, sieveModel, objectCustomFields, As.KeyPropertiesFilterStrategies,
             additionalEntities, KeysProjections.Key);

        // Projection to DTO happens in memory after loading, using the same join list that shaped
        // the query.
        IEnumerable<KeyDTO> keys = (await query.ToListAsync(ct)).Select(x => x.SelectDTO(additionalEntities)).ToList();
        // Fills the users' rights field on DTOs where it was left unset.
        keys.ResolveMissingUsersRightsField();

        // Paging metadata is derived from the query together with the Sieve model.
        return query.PrepareCollection(keys, sieveModel);
    }

    /// <summary>
    /// Counts after filtering only, without sorting, paging or joins, so the count covers every
    /// matching key.
    /// </summary>
    public async Task<int> GetKeyCount(SieveModel sieveModel, CancellationToken ct = default)
    {
        return await sieveProcessor
            .ApplyFiltering(sieveModel, RepositoryContext.UniqueConstraints)
            .CountAsync(ct);
    }

    /// <summary>
    /// Same as GetKeys but limited to keys that include the given column, and with fewer joins.
    /// </summary>
    public async Task<CollectionDTO<KeyDTO>> GetColumnOverviewKeys(int columnId, SieveModel sieveModel,
        CancellationToken ct = default)
    {
        KeysJoinsEnum.KeysJoins[] additionalEntities = [KeysJoinsEnum.KeysJoins.KeyColumns, KeysJoinsEnum.KeysJoins.Properties];
        List<CustomFields> objectCustomFields = await GetCustomFields(ObjectTypeEnum.ObjectType.Key);
        IQueryable<UniqueConstraints> query = sieveProcessor.ToCachedEndpointQuery<UniqueConstraints, KeyDTO>
            (RepositoryContext.UniqueConstraints.Where(x => x.UniqueConstraintsColumns.Any(y => y.ColumnId == columnId)), sieveModel, objectCustomFields, As.KeyPropertiesFilterStrategies,
             additionalEntities, KeysProjections.Key);

        IEnumerable<KeyDTO> keys = (await query.ToListAsync(ct)).Select(x => x.SelectDTO(additionalEntities)).ToList();
        keys.ResolveMissingUsersRightsField();

        return query.PrepareCollection(keys, sieveModel);
    }

    /// <summary>
    /// Must use the same column predicate as GetColumnOverviewKeys so that counts match the listed
    /// rows.
    /// </summary>
    public async Task<int> GetColumnOverviewKeyCount(int columnId, SieveModel sieveModel, CancellationToken ct)
    {
        IQueryable<UniqueConstraints> predicate = RepositoryContext.UniqueConstraints
            .Where(x => x.UniqueConstraintsColumns.Any(y => y.ColumnId == columnId));
        return await sieveProcessor
            .ApplyFiltering(sieveModel, predicate)
            .CountAsync(ct);
    }

    public Task<List<UniqueConstraints>> GetUniqueConstraintsByColumnId(int columnId,
        CancellationToken cancellationToken = default)
    {
        return RepositoryContext.UniqueConstraints
            .Where(x => x.UniqueConstraintsColumns.Any(y => y.ColumnId == columnId))
            .Select(KeysProjections.KeyOverview)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Only custom fields flagged visible for keys are offered.
    /// </summary>
    protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
    {
        return customField => customField.KeyVisibility == true;
    }

    /// <summary>
    /// The object type argument is ignored because this service only handles keys.
    /// </summary>
    protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType _)
    {
        // Rejects negative ids before any database access.
        CheckingParameters.CheckIfNonNegativeId(id);
        UniqueConstraints? uniqueConstraint = await RepositoryContext.UniqueConstraints
            .FirstOrDefaultAsync(x => x.UniqueConstraintId == id);

        // A missing key surfaces as ObjectNotFoundException rather than null.
        return uniqueConstraint ?? throw new ObjectNotFoundException($"Key with provided ID ({id}) does not exist.");
    }
}
