/*
 * Builds a domain's tooltip by loading the domain by id, asking the mediator for its badges, and
 * mapping title, plain description and classification into the shared tooltip fields. Type is
 * derived from the fixed Domain object type string rather than from the record. SubType combines
 * that same string with the domain's own Type value.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Owners.Models;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDomainTooltip
{
    internal sealed class GetDomainTooltipQueryHandler : IQueryRequestHandler<GetDomainTooltipQuery, GetDomainTooltipQueryResponse>
    {
        private IUnitOfWork _unitOfWork;
        private IMediator _mediator;

        public GetDomainTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
        {
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        public async Task<Result<GetDomainTooltipQueryResponse>> Handle(GetDomainTooltipQuery request, CancellationToken cancellationToken)
        {
            // The record is used without a null check; the matching validator rejects ids for
            // which DomainsRepository.ExistsAsync returns false.
            var domain = await _unitOfWork.DomainsRepository.GetByIdAsync(request.ObjectId, cancellationToken);

            // Badges come from a separate query tagged as a Domain object, so a failure there is
            // handled below instead of failing the whole tooltip.
            var badgesResult = await _mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, Shared.Enums.SharedObjectTypeEnum.ObjectType.Domain), cancellationToken);

            // A failed badge result yields an empty array instead of an error; SubType is looked
            // up with the third argument left null.
            return new GetDomainTooltipQueryResponse()
            {
                DisplayName = domain.Title,
                Description = domain.DescriptionPlain,
                Badges = badgesResult.IsSuccess ? badgesResult.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
                Type = ClassService.GetClass(Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Domain)),
                SubType = TypeService.GetType(Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Domain), domain.Type, null),
            };
        }
    }
}
