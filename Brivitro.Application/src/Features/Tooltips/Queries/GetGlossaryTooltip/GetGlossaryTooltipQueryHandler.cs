/*
 * Builds a glossary tooltip by loading the record through DataSourcesRepository, fetching its
 * badges via the mediator as a Glossary object, and mapping title, plain description and
 * classification. Unlike the domain handler, Type and SubType come from the record's own Class and
 * Type values rather than a fixed object type string.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Badges.Queries.GetBadgesForObject;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Tooltips.Queries.GetGlossaryTooltip
{
    internal sealed class GetGlossaryTooltipQueryHandler : IQueryRequestHandler<GetGlossaryTooltipQuery, GetGlossaryTooltipQueryResponse>
    {
        private IUnitOfWork _unitOfWork;
        private IMediator _mediator;

        public GetGlossaryTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
        {
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        public async Task<Result<GetGlossaryTooltipQueryResponse>> Handle(GetGlossaryTooltipQuery request, CancellationToken cancellationToken)
        {
            // The loaded record's Title, DescriptionPlain, Class and Type feed every response
            // field except Badges, and it is used without a null check.
            var glossary = await _unitOfWork.DataSourcesRepository.GetByIdAsync(request.ObjectId, cancellationToken);

            // Badges are requested for the same id as a Glossary object; a failed result is
            // replaced by an empty array below, so the tooltip still returns.
            var badgesResult = await _mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, Shared.Enums.SharedObjectTypeEnum.ObjectType.Glossary), cancellationToken);

            // SubType passes the record's class together with its type, leaving the third argument
            // null as the domain handler does.
            return new GetGlossaryTooltipQueryResponse()
            {
                DisplayName = glossary.Title,
                Description = glossary.DescriptionPlain,
                Badges = badgesResult.IsSuccess ? badgesResult.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
                Type = ClassService.GetClass(glossary.Class),
                SubType = TypeService.GetType(glossary.Class, glossary.Type, null),
            };
        }
    }
}
