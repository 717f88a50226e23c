/*
 * Reads and writes custom field definitions through the EF context. Most reads start from
 * GetCustomFieldsBaseQuery, which hides fields whose IsOverridingNormalField is true, and list
 * responses are projected with AutoMapper. Definitions are loaded untracked together with their
 * five classificator collections and kept in a memory cache; lookups by id and mapping to other
 * types read from that cached list. Add, update and delete only stage changes in the context and
 * wait for the caller's SaveChanges. The documentation-link delete instead runs immediately via
 * ExecuteDeleteAsync.
 */
using AutoMapper;
using Brivitro.Persistence.Features.CustomFields.Cache;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.CustomFields.Settings;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using AutoMapper.QueryableExtensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.UnitOfWork;

namespace Brivitro.Persistence.Features.CustomFields.Services;

public sealed class CustomFieldsRepository : ICustomFieldsRepository
{
    private CustomRepositoryContext _repositoryDbContext;
    private readonly IMapper _mapper;
    /// <summary>
    /// Holds the definitions-with-classificators list that
    /// GetDefinitionsWithClassificatorsFromCache builds on a cache miss.
    /// </summary>
    private readonly ICustomFieldsMemoryCache _customFieldsMemoryCache;

    public CustomFieldsRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper, ICustomFieldsMemoryCache customFieldsMemoryCache)
    {
        _repositoryDbContext = customRepositoryContext;
        _mapper = mapper;
        _customFieldsMemoryCache = customFieldsMemoryCache;
    }

    public async Task<List<Repository.EntityFrameworkModel.Models.CustomFields>> GetCustomFields(CancellationToken cancellationToken)
    {
        return await GetCustomFieldsBaseQuery().ToListAsync(cancellationToken);
    }


    public async Task<IEnumerable<CustomFieldResponse>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        return await GetCustomFieldsBaseQuery()
            .ProjectTo<CustomFieldResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<int> CountAll(CancellationToken cancellationToken = default)
    {
        var query = GetCustomFieldsBaseQuery();

        return await query.CountAsync(cancellationToken);
    }

    public async Task<Repository.EntityFrameworkModel.Models.CustomFields?> GetCustomFieldByTitle(string title,
        CancellationToken cancellationToken = default)
    {
        // Both sides are lowercased, so "Priority" matches "PRIORITY"; returns null if none match
        // and the first row if several do.
        return await GetCustomFieldsBaseQuery().FirstOrDefaultAsync(customField => customField.Title.ToLower() == title.ToLower(), cancellationToken);
    }

    public async Task<IList<CustomFieldDefinitionResponse>> GetAllDefinitionsAsync(CancellationToken cancellationToken = default)
    {
        var query = GetProjectedAllDefinitionsQuery<CustomFieldDefinitionResponse>();

        return await query.ToListAsync(cancellationToken);
    }

    /// <summary>
    /// On a miss, the factory loads all non-overriding definitions with their five classificator
    /// collections, untracked. Changes made to the cached entities are therefore never saved by the
    /// context.
    /// </summary>
    public Task<IList<Repository.EntityFrameworkModel.Models.CustomFields>> GetDefinitionsWithClassificatorsFromCache(
        CancellationToken cancellationToken = default) =>
        _customFieldsMemoryCache.GetOrCreateAsync(async () => await GetCustomFieldsBaseQuery()
                .Include(x => x.ClassificatorsCustomField1)
                .Include(x => x.ClassificatorsCustomField2)
                .Include(x => x.ClassificatorsCustomField3)
                .Include(x => x.ClassificatorsCustomField4)
                .Include(x => x.ClassificatorsCustomField5)
                .AsNoTracking().ToListAsync(), cancellationToken);

    public async Task<IReadOnlyList<CustomFieldResponse>> GetByFieldNamesAsync(string[] fieldNames, CancellationToken cancellationToken = default)
    {
        // Contains is translated to an IN filter; an empty array returns an empty list.
        return await GetCustomFieldsBaseQuery().Where(cf => fieldNames.Contains(cf.FieldName))
            .ProjectTo<CustomFieldResponse>(_mapper.ConfigurationProvider).ToListAsync(cancellationToken);
    }

    public async Task<Repository.EntityFrameworkModel.Models.CustomFields?> GetDefinitionWithClassificatorByIdFromCache(
        int customFieldId, CancellationToken cancellationToken = default)
    {
        var customFields = await GetDefinitionsWithClassificatorsFromCache(cancellationToken);
        // Searched in memory; returns null both for unknown ids and for overriding fields, since
        // the base query left those out of the cache.
        return customFields.FirstOrDefault(customField => customField.CustomFieldId == customFieldId);
    }

    public async Task<TResult?> ProjectToFirstOrDefault<TResult>(int customFieldId,
        CancellationToken cancellationToken = default)
    {
        var customField = await GetDefinitionWithClassificatorByIdFromCache(customFieldId, cancellationToken);

        // Maps the cached entity, so no database query runs when the cache is already filled.
        return _mapper.Map<TResult?>(customField);
    }

    public async Task AddCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField,
        CancellationToken cancellationToken = default)
    {
        // Only starts tracking the entity as added; the INSERT happens at the next SaveChanges.
        await _repositoryDbContext.CustomFields.AddAsync(customField, cancellationToken);
    }

    public Task UpdateCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField)
    {
        // Marks the entity as modified, so every column is written on save, not only the ones that
        // changed.
        _repositoryDbContext.CustomFields.Update(customField);

        return Task.CompletedTask;
    }

    public async Task<Repository.EntityFrameworkModel.Models.CustomFields?> GetCustomFieldById(int customFieldId, CancellationToken cancellationToken = default)
    {
        return await GetCustomFieldsBaseQuery().FirstOrDefaultAsync(customField => customField.CustomFieldId == customFieldId, cancellationToken);
    }

    public Task DeleteCustomField(int customFieldId)
    {
        // A stub holding only the key lets the row be deleted at the next SaveChanges without
        // first loading it.
        var customField = new Repository.EntityFrameworkModel.Models.CustomFields()
        {
            CustomFieldId = customFieldId,
        };

        _repositoryDbContext.CustomFields.Remove(customField);

        return Task.CompletedTask;
    }

    public async Task DeleteDocumentationCustomFieldByFieldId(int customFieldId, CancellationToken cancellationToken)
    {
        // Executes a DELETE at once rather than at SaveChanges; it is undone by a later failure
        // only if it ran inside a transaction.
        await _repositoryDbContext.DocumentationCustomFields.Where(documentationCF => documentationCF.CustomFieldId == customFieldId)
            .ExecuteDeleteAsync(cancellationToken);
    }

    private IQueryable<T> GetProjectedAllDefinitionsQuery<T>()
    {
        // Sorted by ordinal position, then by title for ties, before projecting into the requested
        // type.
        return GetCustomFieldsBaseQuery().Include(x => x.ClassificatorsCustomField1)
            .Include(x => x.ClassificatorsCustomField2).Include(x => x.ClassificatorsCustomField3)
            .Include(x => x.ClassificatorsCustomField4)
            .Include(x => x.ClassificatorsCustomField5)
            .OrderBy(customField => customField.OrdinalPosition)
            .ThenBy(customField => customField.Title)
            .ProjectTo<T>(_mapper.ConfigurationProvider);
    }

    private IQueryable<Repository.EntityFrameworkModel.Models.CustomFields> GetCustomFieldsBaseQuery()
    {
        // "!= true" keeps rows where the flag is false or null; "== false" would drop the null
        // rows.
        return _repositoryDbContext.CustomFields
            .Where(customField => customField.IsOverridingNormalField != true);
    }

    public async Task<DateTime> GetNewestModificationDateAsync(CancellationToken cancellationToken = default)
    {
        // Covers all definitions, including overriding ones, plus all classificators. MaxAsync
        // over an empty union throws, because the result type is a non-nullable DateTime.
        return await _repositoryDbContext.CustomFields
            .Select(customField => customField.LastModificationDate)
            .Union(_repositoryDbContext.Classificators
                .Select(classificator => classificator.LastModificationDate))
            .MaxAsync(modificationDate => modificationDate, cancellationToken);
    }
}
