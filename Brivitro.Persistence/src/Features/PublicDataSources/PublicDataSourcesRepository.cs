/*
 * Reads data sources (rows of the Databases set) and the data sets, programs, reports, domains and
 * areas linked to one data source. Each read builds a single IQueryable on
 * CustomRepositoryContext, optionally shapes it with Sieve, and lets AutoMapper's ProjectTo turn
 * it into the response type in SQL. Nothing runs until the final FirstOrDefaultAsync or
 * ToListAsync. Attach is the one write path: it hands an entity to the change tracker.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.PublicDataSources.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using Brivitro.Public.Models.Public.v1.Features.DataSources;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;

namespace Brivitro.Persistence.Features.PublicDataSources;
public class PublicDataSourcesRepository: IPublicDataSourcesRepository
{
    private CustomRepositoryContext _customRepositoryContext;
    private readonly IMapper _mapper;
    private readonly ISieveProcessor _sieveProcessor;

    public PublicDataSourcesRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper, ISieveProcessor sieveProcessor)
    {
        _customRepositoryContext = customRepositoryContext;
        _mapper = mapper;
        _sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Projects the data source with the matching DatabaseId. An unknown id yields
    /// default(TResult), which is null for reference types. The query filters on nothing but the
    /// id.
    /// </summary>
    public Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int dataSourceId, 
        CancellationToken cancellationToken = default)
    {
        var foundDataSources = _customRepositoryContext.Databases
            .Where(database => database.DatabaseId == dataSourceId)
            .ProjectTo<TResult>(_mapper.ConfigurationProvider);

        return foundDataSources.FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Sieve applies the filter, sort and page settings in queryParameters to the whole Databases
    /// set. ProjectTo then selects only the members TResult maps, so one SQL query returns the
    /// page.
    /// </summary>
    public async Task<IEnumerable<TResult>> ProjectToListWithoutPermissionsAsync<TResult>(DataSourceQueryParameters queryParameters,
        CancellationToken cancellationToken = default)
    {
        return await _sieveProcessor
            .Apply(queryParameters, _customRepositoryContext.Databases)
            .ProjectTo<TResult>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleDataSetResponse>> GetSimpleDataSetsListAsync(int dataSourceId, Public.Models.Public.v1.Features.DataSets.Responses.DataSetsQueryParameters queryParameters, 
        CancellationToken cancellationToken = default)
    {
        // Narrowing to the data source before Sieve means a client filter can only refine tables
        // of this DatabaseId, never widen to others. The programs and reports lists follow the
        // same pattern.
        var preQueryResult = _customRepositoryContext.Tables
            .Where(table => table.DatabaseId == dataSourceId);
        return await _sieveProcessor
            .Apply(queryParameters, preQueryResult)
            .ProjectTo<SimpleDataSetResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleProgramResponse>> GetSimpleProgramsListAsync(int dataSourceId, Public.Models.Public.v1.Features.Programs.ProgramsQueryParameters queryParameters, 
        CancellationToken cancellationToken = default)
    {
        var preQueryResult = _customRepositoryContext.Procedures
            .Where(procedure => procedure.DatabaseId == dataSourceId);
        return await _sieveProcessor
            .Apply(queryParameters, preQueryResult)
            .ProjectTo<SimpleProgramResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleReportResponse>> GetSimpleReportsListAsync(int dataSourceId, Public.Models.Public.v1.Features.Reports.ReportsQueryParameters queryParameters, 
        CancellationToken cancellationToken = default)
    {
        var preQueryResult = _customRepositoryContext.Reports
            .Where(report => report.DatabaseId == dataSourceId);
        return await _sieveProcessor
            .Apply(queryParameters, preQueryResult)
            .ProjectTo<SimpleReportResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }
    
    public async Task<IEnumerable<SimpleDomainResponse>> GetSimpleDomainsByIdAsync(int dataSourceId, CancellationToken cancellationToken = default)
    {
        // Link rows identify objects by ObjectId plus ObjectType, so the id alone could match
        // another kind of object with the same number. The type string keeps only links whose
        // ObjectType is contained in it.
        string databaseTypes = SharedObjectTypeEnum.GetListOfDatabaseTypesStoredInDatabasesTable();
        return await _customRepositoryContext.DomainLinks
            .Where(domainLink => domainLink.ObjectId == dataSourceId && databaseTypes.Contains(domainLink.ObjectType))
            .ProjectTo<SimpleDomainResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }
    
    public async Task<IEnumerable<Public.Models.Public.v1.Features.Areas.SimpleAreaResponse>> GetSimpleAreasByIdAsync(int dataSourceId, CancellationToken cancellationToken = default)
    {
        // Uses the same id-plus-type filter as the domain lookup, applied to area links.
        string databaseTypes = SharedObjectTypeEnum.GetListOfDatabaseTypesStoredInDatabasesTable();
        return await _customRepositoryContext.AreaLinks
            .Where(areaLink => areaLink.ObjectId == dataSourceId && databaseTypes.Contains(areaLink.ObjectType))
            .ProjectTo<Public.Models.Public.v1.Features.Areas.SimpleAreaResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// EF Core marks an attached entity Unchanged. Later property edits are then saved as an update
    /// rather than an insert. Attaching a second instance whose key is already tracked throws.
    /// </summary>
    public void Attach(Repository.EntityFrameworkModel.Models.Databases database)
    {
        _customRepositoryContext.Databases.Attach(database);
    }
}
