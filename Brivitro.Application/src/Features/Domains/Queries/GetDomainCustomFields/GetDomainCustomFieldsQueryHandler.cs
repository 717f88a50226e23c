/*
 * Returns a domain's custom fields directly from the repository. It makes no existence check of
 * its own; the matching validator holds that rule.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Domains.Queries.GetDomainCustomFields;

internal sealed class GetDomainCustomFieldsQueryHandler
    : IQueryRequestHandler<GetDomainCustomFieldsQuery, CustomFieldCollection>
{
    private IUnitOfWork unitOfWork;
    
    public GetDomainCustomFieldsQueryHandler(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    public async Task<Result<CustomFieldCollection>> Handle(GetDomainCustomFieldsQuery request,
        CancellationToken cancellationToken)
        => await unitOfWork.DomainsRepository.GetCustomFieldsAsync(request.DomainId, cancellationToken);
}
