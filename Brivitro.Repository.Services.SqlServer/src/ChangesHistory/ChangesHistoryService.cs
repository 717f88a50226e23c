/*
 * Exposes change history to callers as DTOs by forwarding each request, with its parameters and
 * cancellation token unchanged, to the query service. The list maps ChangesHistoryId to Id and
 * Column to FieldName, the count passes straight through, and the rich description is wrapped in a
 * DescriptionDTO whose other two arguments are null.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.ChangesHistory.DTO;
using Brivitro.Repository.Services.Features.ChangesHistory.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.ChangesHistory;

public class ChangesHistoryService : BaseService, IChangesHistoryService
{
    private readonly IChangesHistoryQueryService changesHistoryQueryService;

    public ChangesHistoryService(RepositoryDbContext repositoryContext, IChangesHistoryQueryService changesHistoryQueryService) : base(repositoryContext)
    {
        this.changesHistoryQueryService = changesHistoryQueryService;
    }

    /// <summary>
    /// Select maps items one by one, so the order and paging chosen by the query service are kept.
    /// Value can be null here for description rows when plain descriptions were not requested.
    /// </summary>
    public async Task<CollectionDTO<ChangesHistoryDTO>> GetChangesHistoryAsync(ChangesHistoryParameters parameters, CancellationToken cancellationToken)
    {
        var changesHistory = await changesHistoryQueryService.GetChangesHistory(parameters, cancellationToken);

        return new CollectionDTO<ChangesHistoryDTO>(changesHistory.Select(x => new ChangesHistoryDTO
        {
            Id = x.ChangesHistoryId,
            FieldName = x.Column,
            ValuePlain = x.ValuePlain,
            Value = x.Value,
            Product = x.Product,
            CreationDate = x.CreationDate,
            CreatedBy = x.CreatedBy
        }));
    }

    public Task<int> GetChangesHistoryCount(ChangesHistoryParameters parameters, CancellationToken ct)
    {
        return changesHistoryQueryService.GetChangesHistoryCount(parameters, ct);
    }

    /// <summary>
    /// When no row has this id the description is null, and a DescriptionDTO holding null is still
    /// returned instead of an error.
    /// </summary>
    public async Task<DescriptionDTO> GetChangesHistoryRichDescription(int id, CancellationToken cancellationToken)
    {
        var description = await changesHistoryQueryService.GetChangesHistoryRichDescription(id, cancellationToken);

        return new DescriptionDTO(description, null, null);
    }
}
