/*
 * Reads and updates reports and the items tied to one report: domains, areas, glossary entries,
 * parameters, columns and custom fields. Single-report projections get their IQueryable from
 * IReportsQueryProvider, given a ReportId predicate, and only execute it here. List methods build
 * their own query on CustomRepositoryContext, narrow it to the report, run Sieve where parameters
 * are passed, and project with AutoMapper. Custom fields are written by reflection onto the
 * tracked Reports entity and persisted with one SaveChangesAsync.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.Parameters;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Sieve.Services;

namespace Brivitro.Persistence.Features.Reports;
using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;
using Parameters = Brivitro.Repository.EntityFrameworkModel.Models.Parameters;

internal sealed class ReportsRepository : IReportsRepository
{
    private CustomRepositoryContext _customRepositoryContext;
    private readonly IMapper _mapper;
    private readonly ISieveProcessor _sieveProcessor;
    private readonly IReportsQueryProvider _reportsQueryProvider;

    public ReportsRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper, ISieveProcessor sieveProcessor, IReportsQueryProvider reportsQueryProvider)
    {
        _customRepositoryContext = customRepositoryContext;
        _mapper = mapper;
        _sieveProcessor = sieveProcessor;
        _reportsQueryProvider = reportsQueryProvider;
    }

    public void Attach(Repository.EntityFrameworkModel.Models.Reports report)
    {
        _customRepositoryContext.Reports.Attach(report);
    }

    /// <summary>
    /// The first await only obtains the query from the provider. The second await reads the row,
    /// and no match gives default(TResult).
    /// </summary>
    public async Task<TResult> ProjectToFirstOrDefaultAsync<TResult>(int assetId, CancellationToken cancellationToken = default)
    {
        IQueryable<TResult> foundReport = await _reportsQueryProvider
            .GetProjectedBaseQueryAsync<TResult>(report => report.ReportId == assetId, cancellationToken);
        
        return await foundReport.FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Uses the provider's synchronous WithoutPermissions query with the same ReportId predicate as
    /// the method above.
    /// </summary>
    public Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int reportId, 
        CancellationToken cancellationToken = default)
    {
        var query = _reportsQueryProvider.GetBaseQueryWithoutPermissions<TResult>(
            report => report.ReportId == reportId);
        return query.FirstOrDefaultAsync(cancellationToken);
    }
    
    public async Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(int reportId, CancellationToken cancellationToken = default)
    {
        // ObjectId alone can collide across object kinds, so links must also have an ObjectType
        // contained in the report types string. The area and glossary lookups below repeat this
        // filter.
        string reportTypes = SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable();
        return await _customRepositoryContext.DomainLinks
            .Where(domainLink => domainLink.ObjectId == reportId && reportTypes.Contains(domainLink.ObjectType))
            .ProjectTo<SimpleDomainResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }
    
    public async Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(int reportId, CancellationToken cancellationToken = default)
    {
        string reportTypes = SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable();
        return await _customRepositoryContext.AreaLinks
            .Where(areaLink => areaLink.ObjectId == reportId && reportTypes.Contains(areaLink.ObjectType))
            .ProjectTo<SimpleAreaResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(int reportId, CancellationToken cancellationToken = default)
    {
        string reportTypes = SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable();
        return await _customRepositoryContext.GlossaryMappings
            .Where(mapping => mapping.ObjectId == reportId && reportTypes.Contains(mapping.ObjectType))
            .ProjectTo<SimpleGlossaryEntryResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleParameterResponse>> GetParametersByIdAsync(int reportId, 
        ParametersQueryParameters parametersQueryParameters, CancellationToken cancellationToken = default)
    {
        // Ordering by ascending OrdinalPosition before Sieve sets the order used when the request
        // names no sort. Paging then slices that order.
        IOrderedQueryable<Parameters> preQueryResult = _customRepositoryContext.Parameters
            .Where(parameter => parameter.ReportId == reportId)
            .OrderBy(x => x.OrdinalPosition);
        
        return await _sieveProcessor
            .Apply(parametersQueryParameters, preQueryResult)
            .ProjectTo<SimpleParameterResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleColumnResponse>> GetColumnsByIdAsync(int reportId, 
        ColumnsQueryParameters columnsQueryParameters, CancellationToken cancellationToken = default)
    {
        // Columns get no preset order before Sieve. Their order comes only from a sort in the
        // query parameters.
        IQueryable<Columns> preQueryResult = _customRepositoryContext.Columns
            .Where(column => column.ReportId == reportId);
        
        return await _sieveProcessor
            .Apply(columnsQueryParameters, preQueryResult)
            .ProjectTo<SimpleColumnResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }
    
    /// <summary>
    /// AnyAsync becomes an existence query, so no report row is loaded or tracked.
    /// </summary>
    public Task<bool> ExistsAsync(int reportId, CancellationToken cancellationToken = default)
    {
        return _customRepositoryContext.Reports
            .AnyAsync(report => report.ReportId == reportId, cancellationToken);
    }

    public async Task<CustomFieldCollection> GetCustomFieldsAsync(int reportId, CancellationToken cancellationToken = default)
    {
        // An unknown id leaves report null, and reading Fields then throws NullReferenceException.
        // ExistsAsync checks this without loading the row.
        var report = await _customRepositoryContext.Reports
            .FirstOrDefaultAsync(report => report.ReportId == reportId, cancellationToken);

        return CustomFieldCollection.From(report!.Fields);
    }

    public Task<Repository.EntityFrameworkModel.Models.Reports?> GetWithDataSourceByIdAsync(int reportId, CancellationToken cancellationToken = default)
    {
        // Include fetches the Database navigation in the same query. The result is tracked, and
        // null for an unknown id.
        return _customRepositoryContext.Reports.Include(report => report.Database)
            .FirstOrDefaultAsync(report => report.ReportId == reportId, cancellationToken);
    }

    public async Task PutCustomFieldsAsync(int reportId, IReadOnlyList<CustomFieldInfo> customFieldsInfo, CancellationToken cancellationToken = default)
    {
        // Loaded with tracking so the reflected writes below are detected and sent by
        // SaveChangesAsync.
        var foundReport = await _customRepositoryContext.Reports
            .FirstOrDefaultAsync(report => report.ReportId == reportId, cancellationToken);
        
        foreach (var customField in customFieldsInfo)
        {
            // GetProperty matches the converted name case-sensitively against public properties of
            // Reports. With no match, property is null and the next line throws
            // NullReferenceException.
            var property = typeof(Repository.EntityFrameworkModel.Models.Reports).GetProperty(customField.Name.FirstLetterToUpper());
            // Values are trimmed, and null stays null. A missing report makes SetValue throw
            // TargetException, and a non-string property throws ArgumentException. For a repeated
            // name, the last value wins.
            property!.SetValue(foundReport, customField.Value?.Trim());
        }

        // Saving once after the loop sends every field together. An exception mid-loop skips the
        // save, but earlier values stay set on the tracked entity.
        await _customRepositoryContext.SaveChangesAsync(cancellationToken);
    }
}
