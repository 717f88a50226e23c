/*
 * Answers a request for the objects linked to one domain. The query record carries the domain id
 * and a set of query parameters; the handler passes both to the domains repository through the
 * unit of work and wraps the returned items in a collection response. The validator checks the id
 * with a shared rule.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.Domains.Queries.GetDomainLinkedObjects;

public record GetDomainLinkedObjectsQuery(int Id, LinkedObjectsQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<LinkedObjectResponse>>;

internal sealed class GetDomainLinkedObjectsQueryHandler : IQueryRequestHandler<GetDomainLinkedObjectsQuery, CollectionResponse<LinkedObjectResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDomainLinkedObjectsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<LinkedObjectResponse>>> Handle(GetDomainLinkedObjectsQuery request, CancellationToken cancellationToken)
    {
        // The id and the query parameters are passed through unchanged, and the handler does no
        // filtering of its own on the returned objects.
        var objects = await unitOfWork.DomainsRepository.GetLinkedObjectsByIdAsync(request.Id, request.QueryParameters, cancellationToken);
        return new CollectionResponse<LinkedObjectResponse>(objects);
    }
}

public class GetDomainLinkedObjectsQueryValidator : AbstractValidator<GetDomainLinkedObjectsQuery>
{
    public GetDomainLinkedObjectsQueryValidator()
    {
        RuleFor(getDomainLinkedObjectsQuery => getDomainLinkedObjectsQuery.Id).MustBeValidId();
    }
}
