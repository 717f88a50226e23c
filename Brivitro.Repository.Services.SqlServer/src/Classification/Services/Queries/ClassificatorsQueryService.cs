/*
 * Reads classificators and builds classification statistics from populated calculated column
 * values. The statistics queries start from GetColumnsBaseQuery, which limits columns to those the
 * current user's global permissions and documentation view allow. They then join calculated values
 * to classificator values by value text and to custom fields by id, keep one field name, group,
 * and count distinct calculated-column entries per group. Custom field names taken from a
 * CustomFields object are passed through ToUpperFirstChar before matching. The custom-field
 * lookups split pinned fields into domain and classification sets ordered by ordinal position.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;
using Brivitro.Repository.Services.Features.Classification.Interfaces.Queries;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Queries.SqlGenerator;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Brivitro.Repository.Services.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Services.Queries;

public class ClassificatorsQueryService : BaseService, IClassificatorsQueryService
{
    private readonly ICurrentUserService currentUserService;
    /// <summary>
    /// Supplies the current user's global permissions, which GetColumnsBaseQuery needs for the
    /// documentation-view filter.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;


    public ClassificatorsQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
        : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public Task<Classificators> GetClassificatorAsync(int id, CancellationToken ct)
    {
        // The cast picks the projection overload; with a null projection the whole entity is
        // returned, or null if the id is absent.
        return GetClassificatorAsync(id, (Expression<Func<Classificators, Classificators>>)null, ct);
    }

    public Task<Classificators> GetClassificatorAsync(int id, Expression<Func<Classificators, Classificators>> projection,
        CancellationToken ct)
    {
        var query = RepositoryContext.Classificators
            .Where(c => c.ClassificatorId == id);

        if (projection != null)
        {
            query = query.Select(projection);
        }

        return query.FirstOrDefaultAsync(ct);
    }

    public async Task<IEnumerable<Classificators>> GetClassificatorsAsync(CancellationToken ct)
    {
        // Loads every classificator with no filter or ordering.
        return await RepositoryContext.Classificators.ToArrayAsync(ct);
    }

    public async Task<FirstClassificatorCustomFieldsResult> GetFirstClassificatorCustomFieldsAsync(IEnumerable<int> customFieldPinnedFields, CancellationToken ct)
    {
        var classificatorCustomFields = await GetClassificatorCustomFieldsAsync(customFieldPinnedFields, ct);
        // Takes the lowest-ordered field of each set by OrdinalPosition; either is null when its
        // set is empty.
        return new(classificatorCustomFields.TypeCustomFields.FirstOrDefault(), classificatorCustomFields.ClassificationCustomFields.FirstOrDefault());
    }

    public async Task<ClassificatorCustomFieldsResult> GetClassificatorCustomFieldsAsync(IEnumerable<int> customFieldPinnedFields, CancellationToken ct)
    {
        // Include loads CustomFieldClass so the in-memory split below can read its Code; only
        // pinned ids whose class is CLASSIFICATION or DOMAIN are loaded.
        var result = await RepositoryContext.CustomFields.Include(x => x.CustomFieldClass)
            .Where(cf => customFieldPinnedFields.Contains(cf.CustomFieldId)
                && (cf.CustomFieldClass.Code == "CLASSIFICATION"
                || cf.CustomFieldClass.Code == "DOMAIN"))
                .OrderBy(x => x.OrdinalPosition)
                .ToArrayAsync(ct);


        // These filters run in memory over the loaded array and keep its OrdinalPosition order
        // within each set.
        var classificationCustomField = result.Where(cf => cf.CustomFieldClass.Code == "CLASSIFICATION");
        var typeCustomField = result.Where(cf => cf.CustomFieldClass.Code == "DOMAIN");

        // Domain fields go in the first position and classification fields in the second.
        return new(typeCustomField, classificationCustomField);
    }

    public async Task<IEnumerable<ClassificatorValue>> GetClassificatorValuesAsync(string fieldName, CancellationToken ct)
    {
        // A null filter leaves only the permission and documentation-view restrictions.
        var queryColumns = await GetColumnsBaseQuery(null, ct);

        // queryColumns is still an unexecuted query, so its ColumnId selection becomes a subquery
        // of this statement. Counting distinct col entries stops shared value text from inflating
        // the count: if two classificator values for the field both equal "X", one calculated row
        // with "X" joins twice but still counts once.
        var query = RepositoryContext.PopulatedCalculatedColumns
                    .Where(c => queryColumns.Select(x => x.ColumnId).Contains(c.ColumnId))
                    .Join(RepositoryContext.ClassificatorValues,
                        col => col.Value,
                        cv => cv.Value,
                        (col, cv) => new { col, cv })
                    .Join(RepositoryContext.CustomFields,
                        temp => temp.cv.CustomFieldId,
                        cf => cf.CustomFieldId,
                        (temp, cf) => new { temp.col, temp.cv, cf })
                    .Where(x => x.cf.FieldName == fieldName)
                    .GroupBy(x => x.col.Value)
                    .Select(g => new { g.Key, Count = g.Select(x => x.col).Distinct().Count() });

        // Results are ordered by value text, ascending.
        var results = await query
            .OrderBy(x => x.Key)
            .ToListAsync(ct);

        return results.Select(x => new ClassificatorValue(x.Key, x.Count));
    }

    public async Task<IEnumerable<ClassificationDataSourceStats>> GetDataSourceTypeStatisticsAsync(CustomFields classificatorCustomField,
        CancellationToken ct)
    {
        // Null when no custom field is given, in which case the filter below compares FieldName
        // with null.
        var classificationCustomFieldName = GetCustomFieldName(classificatorCustomField);

        var columnsQuery = await GetColumnsBaseQuery(null, ct);

        // Same joins as GetClassificatorValuesAsync, but grouped by value and option name, so one
        // value under two options yields two stats rows.
        var query = RepositoryContext.PopulatedCalculatedColumns
            .Where(c => columnsQuery.Select(x => x.ColumnId).Contains(c.ColumnId))
            .Join(RepositoryContext.ClassificatorValues,
                 col => col.Value,
                 cv => cv.Value,
                 (col, cv) => new { col, cv })
             .Join(RepositoryContext.CustomFields,
                 temp => temp.cv.CustomFieldId,
                 cf => cf.CustomFieldId,
                 (temp, cf) => new { temp.col, temp.cv, cf })
             .Where(x => x.cf.FieldName == classificationCustomFieldName)
             .GroupBy(x => new
             {
                 Value = x.col.Value,
                 Option = x.cf.OptionName
             })
             .Select(g => new { g.Key.Value, g.Key.Option, Count = g.Select(x => x.col).Distinct().Count() });

        // Options sort ascending, then the most frequent value first within an option, with value
        // text breaking ties: counts X 5, Y 5, Z 9 under one option give Z, X, Y.
        var result = await query
            .OrderBy(x => x.Option)
            .ThenByDescending(x => x.Count)
            .ThenBy(x => x.Value)
            .Select(x => new ClassificationDataSourceStats(
                x.Value.ToTrimmedString(),
                x.Option.ToTrimmedString(),
                x.Count))
            .ToListAsync(ct);

        return result;
    }

    public async Task<IEnumerable<ClassificationStats>> GetObjectTypeTypeStatisticsAsync(CustomFields classificatorCustomField,
        CancellationToken ct)
    {
        var classificationCustomFieldName = GetCustomFieldName(classificatorCustomField);

        var columnsQuery = await GetColumnsBaseQuery(null, ct);

        // ConnectionType is added to the grouping, so each value and option count is further split
        // per object type.
        var query = RepositoryContext.PopulatedCalculatedColumns
            .Where(c => columnsQuery.Select(x => x.ColumnId).Contains(c.ColumnId))
           .Join(RepositoryContext.ClassificatorValues,
                col => col.Value,
                cv => cv.Value,
                (col, cv) => new { col, cv })
            .Join(RepositoryContext.CustomFields,
                temp => temp.cv.CustomFieldId,
                cf => cf.CustomFieldId,
                (temp, cf) => new { temp.col, temp.cv, cf })
            .Where(x => x.cf.FieldName == classificationCustomFieldName)
            .GroupBy(x => new
            {
                Value = x.col.Value,
                Option = x.cf.OptionName,
                ObjectType = x.col.ConnectionType
            })
            .Select(g => new { g.Key.Value, g.Key.Option, g.Key.ObjectType, Count = g.Select(x => x.col).Distinct().Count() });

        // Object type is not part of the ordering, so rows that differ only in object type follow
        // one another in no fixed order.
        var result = await query
            .OrderBy(x => x.Option)
            .ThenByDescending(x => x.Count)
            .ThenBy(x => x.Value)
            .Select(x => new ClassificationStats(
                x.Value.ToTrimmedString(),
                x.Option.ToTrimmedString(),
                x.ObjectType.ToTrimmedString(),
                x.Count))
            .ToListAsync(ct);

        return result;
    }

    /// <summary>
    /// Runs one query per name; a column matching several names is fetched more than once, and
    /// DistinctBy on Id keeps the first copy. An empty name list returns an empty result.
    /// </summary>
    public async Task<IEnumerable<ColumnBasicInfoDTO>> GetClassifiedColumnsById(Expression<Func<Columns, bool>> columnFilter,
        IEnumerable<string> customFieldNames, CancellationToken ct)
    {
        var columns = new List<Columns>();

        foreach (var classificationCustomField in customFieldNames)
        {
            // A column is kept when any of its calculated values equals the name exactly.
            columns.AddRange(await RepositoryContext.Columns
                .Where(columnFilter)
                .Where(col => RepositoryContext.PopulatedCalculatedColumns.Any(c => c.ColumnId == col.ColumnId && c.Value == classificationCustomField))
                .ToListAsync(cancellationToken: ct));
        }

        // we do not need more info about columns than their basic info
        return columns
            .Select(ColumnBasicInfoDTO.CreateFrom)
            .DistinctBy(columnBasicInfo => columnBasicInfo.Id);
    }

    /// <summary>
    /// Permissions are loaded before the query is built, and the optional filter is applied ahead
    /// of the documentation-view filter.
    /// </summary>
    private async Task<IQueryable<Columns>> GetColumnsBaseQuery(Expression<Func<Columns, bool>> filterExpression, CancellationToken ct = default)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        var columns = RepositoryContext.Columns.AsNoTracking();

        if (filterExpression != null)
        {
            columns = columns.Where(filterExpression);
        }

        columns = columns
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions);

        return columns;
    }

    /// <summary>
    /// Null-conditional on the custom field only, so a null field gives a null name.
    /// </summary>
    private string GetCustomFieldName(CustomFields cf) => cf?.FieldName.ToUpperFirstChar();
}
