/*
 * Reads change-history rows for one field of one object, narrowing by table, column and row id
 * before applying Sieve filters, sorting and paging. GetValidChangesHistoryResult builds the base
 * query that both the list and count methods use, so a count always describes the same set that is
 * paged. The table name is found by parsing the object type string and matching it against the
 * object type handler registry. The list query withholds the stored Value of description rows
 * unless plain descriptions are requested, and GetChangesHistoryRichDescription reads that value
 * separately by id.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.ChangesHistory.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.ChangesHistory;

public class ChangesHistoryQueryService : BaseService, IChangesHistoryQueryService
{
    /// <summary>
    /// Applies the caller's SieveModel filters, sorting and paging to the base query.
    /// </summary>
    private readonly ISieveProcessor sieveProcessor;

    public ChangesHistoryQueryService(RepositoryDbContext repositoryContext,
        ISieveProcessor sieveProcessor) : base(repositoryContext)
    {
        this.sieveProcessor = sieveProcessor;
    }

    public async Task<List<EntityFrameworkModel.Models.ChangesHistory>> GetChangesHistory(
        ChangesHistoryParameters parameters, CancellationToken cancellationToken)
    {
        // Projecting into new entities selects only the listed columns, so fields such as Table
        // and RowId stay at their defaults in the returned objects. For a row whose Column is
        // "description" with IsPlainDescription false, Value comes back null, while rows for any
        // other column keep their Value.
        var result = await sieveProcessor
            .Apply(parameters.SieveModel, GetValidChangesHistoryResult(parameters))
            .Select(x => new EntityFrameworkModel.Models.ChangesHistory
            {
                ChangesHistoryId = x.ChangesHistoryId,
                Column = x.Column,
                ValuePlain = x.ValuePlain,
                Value = x.Column != "description" || parameters.IsPlainDescription
                    ? x.Value
                    : null,
                Product = x.Product,
                CreationDate = x.CreationDate,
                CreatedBy = x.CreatedBy
            })
            .ToListAsync(cancellationToken);

        return result;
    }

    public Task<int> GetChangesHistoryCount(ChangesHistoryParameters parameters, CancellationToken cancellationToken)
    {
        // With the Sieve filters applied and sorting and paging off, the count covers every filtered
        // row for the object and field, not just one page.
        return sieveProcessor.Apply(parameters.SieveModel, GetValidChangesHistoryResult(parameters),
            applySorting: false,
            applyPagination: false).CountAsync(cancellationToken);
    }

    /// <summary>
    /// Returns the Value of the row with this id, or null when none matches, without the object,
    /// field or description checks of the list query.
    /// </summary>
    public Task<string> GetChangesHistoryRichDescription(int id, CancellationToken cancellationToken)
    {
        return RepositoryContext.ChangesHistory
            .Where(x => x.ChangesHistoryId == id)
            .Select(x => x.Value)
            .FirstOrDefaultAsync(cancellationToken);
    }

    private IQueryable<EntityFrameworkModel.Models.ChangesHistory> GetValidChangesHistoryResult(
        ChangesHistoryParameters parameters)
    {
        // All three conditions must hold, and Column is compared exactly with FieldName, so every
        // returned row belongs to the requested field.
        return RepositoryContext.ChangesHistory.Where(x =>
            x.Table == GetObjectTableName(parameters.ObjectType) &&
            x.Column == parameters.FieldName &&
            x.RowId == parameters.ObjectId);
    }

    /// <summary>
    /// First throws InvalidOperationException when no registered handler has the parsed object
    /// type.
    /// </summary>
    private string GetObjectTableName(string type)
    {
        var objectType = SharedObjectTypeEnum.StringToType(type);
        return ObjectTypeHandler.GetAll().First(x => x.ObjectType == objectType).TableName;
    }
}
