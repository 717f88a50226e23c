/*
 * Returns the areas linked to one data set. The validator checks only the id, using MustBeValidId,
 * and the handler wraps the repository's area list in a CollectionResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;

using FluentValidation;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetAreas;

public record GetDataSetAreasQuery(
    int Id) : IQueryRequest<CollectionResponse<SimpleAreaResponse>>;

internal sealed class GetDataSetAreasQueryHandler : IQueryRequestHandler<GetDataSetAreasQuery, CollectionResponse<SimpleAreaResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDataSetAreasQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleAreaResponse>>> Handle(GetDataSetAreasQuery request, CancellationToken cancellationToken)
    {
        // The CollectionResponse is returned directly and becomes a Result through an implicit
        // conversion. Neither the handler nor the validator checks that the data set exists, so
        // the outcome for an unknown id is left to GetAreasByIdAsync.
        return new CollectionResponse<SimpleAreaResponse>(await unitOfWork.DataSetsRepository.GetAreasByIdAsync(request.Id, cancellationToken));
    }
}

public class GetDataSetAreasQueryValidator : AbstractValidator<GetDataSetAreasQuery>
{
    public GetDataSetAreasQueryValidator()
    {
        RuleFor(getDataSetAreasQuery => getDataSetAreasQuery.Id).MustBeValidId();
    }
}
