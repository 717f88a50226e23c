/*
 * Fetches one domain projected directly into the detailed response shape, and turns an absent
 * result into a not found failure.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.Domains.Queries.GetDetailedDomain;

internal sealed class GetDetailedDomainQueryHandler
    : IQueryRequestHandler<GetDetailedDomainQuery, DetailedDomainResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDetailedDomainQueryHandler(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    public async Task<Result<DetailedDomainResponse>> Handle(GetDetailedDomainQuery request, 
        CancellationToken cancellationToken)
    {
        var domain = await unitOfWork.DomainsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<DetailedDomainResponse>(
            request.Id, cancellationToken);

        // A found response converts implicitly to a successful result. Null means no domain
        // matched.
        return domain is not null
            ? domain
            : Result<DetailedDomainResponse>.Failure(DomainErrors.notFound);
    }
}
