/*
 * Loads every value of a lookup and returns the full count with a ten-item preview.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupValuesForLookupTooltip;

internal sealed class GetLookupValuesForLookupTooltipQueryHandler(IUnitOfWork unitOfWork) : IQueryRequestHandler<GetLookupValuesForLookupTooltipQuery, TooltipLookupValuesDTO>
{
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    public async Task<Result<TooltipLookupValuesDTO>> Handle(GetLookupValuesForLookupTooltipQuery request, CancellationToken cancellationToken)
    {
        // The whole list is fetched, so Count reflects every value.
        var lookupValues = await _unitOfWork.LookupValuesRepository.GetByLookupId(request.LookupId, cancellationToken);

        // For 25 values TotalCount is 25 while Values holds only the first 10, in the order the
        // repository returned them.
        return new TooltipLookupValuesDTO(
            TotalCount: lookupValues.Count,
            Values: lookupValues
                .Take(10)
                .Select(lookupValue => new TooltipLookupValue(lookupValue.Value, lookupValue.Title, lookupValue.Description))
                .ToList()
            );
    }
}
