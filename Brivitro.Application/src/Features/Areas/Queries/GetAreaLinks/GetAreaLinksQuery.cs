/*
 * Lists the objects linked to one area, filtered by the supplied linked-object query parameters.
 * The handler wraps whatever the repository returns in a collection response and always reports
 * success. The validator checks only the form of the id and does not check that the area exists.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Queries.GetAreaLinks;

public record GetAreaLinksQuery(int Id, LinkedObjectsQueryParameters LinkedObjectsQueryParameters) : IQueryRequest<CollectionResponse<LinkedObjectResponse>>;

internal sealed class GetAreaLinksQueryHandler : IQueryRequestHandler<GetAreaLinksQuery, CollectionResponse<LinkedObjectResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetAreaLinksQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    public async Task<Result<CollectionResponse<LinkedObjectResponse>>> Handle(GetAreaLinksQuery request, CancellationToken cancellationToken)
    {
        var linkedObjects = await unitOfWork.AreasRepository.GetLinkedObjectsAsync(request.Id, request.LinkedObjectsQueryParameters, cancellationToken);
        // The repository's list becomes the items of the response, so an empty list still gives a
        // successful, empty collection.
        var collection = new CollectionResponse<LinkedObjectResponse>(linkedObjects);

        // There is no failure branch, so this query never returns the area not-found error.
        return Result<CollectionResponse<LinkedObjectResponse>>.Success(collection);
    }
}

public class GetAreaLinksQueryValidator : AbstractValidator<GetAreaLinksQuery>
{
    public GetAreaLinksQueryValidator()
    {
        RuleFor(getAreaLinksQuery => getAreaLinksQuery.Id)
            .MustBeValidId();
    }
}
