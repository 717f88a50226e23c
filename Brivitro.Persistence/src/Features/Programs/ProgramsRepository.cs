/*
 * Reads and updates program rows kept in the Procedures table, along with the items linked to
 * them. Single-item projections go through IProgramSetsQueryProvider, either with its
 * documentation-view permission filter or without it. Domain, area and glossary links are read
 * straight from the context by object id and the program type list, and parameters pass through
 * the Sieve processor. Custom fields are read from and written onto an entity loaded from the
 * context, so the changes reach the database on the final SaveChangesAsync.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Parameters;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;
using static Brivitro.Shared.Tools.Extensions.StringExtensions;

namespace Brivitro.Persistence.Features.Programs;

using Procedures = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;

internal class ProgramsRepository : IProgramsRepository
{
    private Brivitro.UserContext.Features.RepositoryConnection.CustomRepositoryContext customRepositoryContext;
    private AutoMapper.IMapper mapper;
    private IProgramSetsQueryProvider programSetsQueryProvider;
    private global::Sieve.Services.ISieveProcessor sieveProcessor;
    public ProgramsRepository(IMapper mapper, ISieveProcessor sieveProcessor, CustomRepositoryContext customRepositoryContext, IProgramSetsQueryProvider programSetsQueryProvider)
    {
        this.mapper = mapper;
        this.sieveProcessor = sieveProcessor;
        this.customRepositoryContext = customRepositoryContext;
        this.programSetsQueryProvider = programSetsQueryProvider;
    }

    /// <summary>
    /// Attach makes the context track the given entity as unchanged, so later property changes are
    /// written by the next SaveChangesAsync on the same context.
    /// </summary>
    public void Attach(Procedures procedure)
        => this.customRepositoryContext.Procedures.Attach(procedure);

    /// <summary>
    /// The first await gets the view-permission-filtered, projected query from the provider, and
    /// the second runs it, so the result is default when the id is missing or the current user may
    /// not view it.
    /// </summary>
    public async Task<TResult?> ProjectToFirstOrDefaultAsync<TResult>(int assetId,
        CancellationToken cancellationToken = default)
        => await (await this.programSetsQueryProvider.GetProjectedBaseQueryAsync<TResult>(
                procedure => procedure.ProcedureId == assetId,
                cancellationToken
            )
        ).FirstOrDefaultAsync(cancellationToken);

    /// <summary>
    /// Uses the provider's query without any permission filter, so any existing program id yields
    /// its projection.
    /// </summary>
    public Task<TResult?> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int assetId,
        CancellationToken cancellationToken = default)
        => programSetsQueryProvider.GetBaseQueryWithoutPermissions<TResult>(table => table.ProcedureId == assetId)
            .FirstOrDefaultAsync(cancellationToken);

    public async Task<IEnumerable<Brivitro.Public.Models.Public.v1.Features.Domains.SimpleDomainResponse>>
        GetDomainsByIdAsync(int programId, CancellationToken cancellationToken = default)
    {
        // programTypes is a single string and Contains here is a string containment test, so a
        // link matches when its ObjectType occurs inside that string and its ObjectId equals the
        // program id. The same lookup is repeated for areas and glossary mappings below.
        string programTypes = SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable();
        return await this.customRepositoryContext.DomainLinks
            .Where(domainLink =>
                domainLink.ObjectId == programId && programTypes.Contains(domainLink.ObjectType))
            .ProjectTo<Public.Models.Public.v1.Features.Domains.SimpleDomainResponse>(this.mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(int programId,
        CancellationToken cancellationToken = default)
    {
        string programTypes = SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable();
        return await this.customRepositoryContext.AreaLinks
            .Where(areaLink => areaLink.ObjectId == programId && programTypes.Contains(areaLink.ObjectType))
            .ProjectTo<SimpleAreaResponse>(this.mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<Brivitro.Public.Models.Public.v1.Features.GlossaryEntries.SimpleGlossaryEntryResponse>>
        GetGlossaryEntriesByIdAsync(int programId, CancellationToken cancellationToken = default)
    {
        string programTypes = SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable();
        return await this.customRepositoryContext.GlossaryMappings
            .Where(mapping => mapping.ObjectId == programId && programTypes.Contains(mapping.ObjectType))
            .ProjectTo<Public.Models.Public.v1.Features.GlossaryEntries.SimpleGlossaryEntryResponse>(this.mapper
                .ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleParameterResponse>> GetParametersByIdAsync(int programId,
        ParametersQueryParameters parametersQueryParameters, CancellationToken cancellationToken)
    {
        // Parameters are ordered by OrdinalPosition before Sieve applies the caller's filtering,
        // sorting and paging, and only then projected and executed.
        var orderedParameters = this.customRepositoryContext.Parameters
            .Where(parameter => parameter.ProcedureId == programId)
            .OrderBy(x => x.OrdinalPosition);
        return await sieveProcessor.Apply(parametersQueryParameters, orderedParameters)
            .ProjectTo<SimpleParameterResponse>(this.mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Checks the Procedures table directly, with no permission filter, so it reports existence
    /// regardless of what the current user may view.
    /// </summary>
    public Task<bool> ExistsAsync(int programId, CancellationToken cancellationToken = default)
        => this.customRepositoryContext.Procedures.AnyAsync(procedure => procedure.ProcedureId == programId,
            cancellationToken);

    public async Task<CustomFieldCollection> GetCustomFieldsAsync(int programId,
        CancellationToken cancellationToken = default)
    {
        // Loads the whole program row and builds the collection from its Fields.
        var program = await this.customRepositoryContext.Procedures.FirstOrDefaultAsync(program => program.ProcedureId == programId, cancellationToken);
        return CustomFieldCollection.From(program.Fields);
    }

    public async Task PutCustomFieldsAsync(int programId, IReadOnlyList<CustomFieldInfo> customFieldsInfo,
        CancellationToken cancellationToken = default)
    {
        var program = (await this.customRepositoryContext.Procedures.FirstOrDefaultAsync(program => program.ProcedureId == programId, cancellationToken));
        foreach (var customFieldInfo in customFieldsInfo)
        {
            // Each field name is turned into a property name by upper-casing its first letter, for
            // example "field1" becomes "Field1", and that property is set by reflection to the
            // trimmed value, with a null value kept as null.
            typeof(Procedures).GetProperty(customFieldInfo.Name.FirstLetterToUpper()).SetValue(program, customFieldInfo.Value?.Trim());
        }
        // One save after the loop writes all changed fields together, because the loaded entity is
        // tracked by the context.
        await this.customRepositoryContext.SaveChangesAsync(cancellationToken);
    }
}
