/*
 * Answers the link-count query by loading badges with their links, mapping them to count DTOs and
 * sorting them by Sort.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Application.Features.Badges.Queries.GetAllDefinitionsWithLinkCount;

internal sealed class GetAllDefinitionsWithLinkCountQueryHandler :
    IQueryRequestHandler<GetAllDefinitionsWithLinkCountQuery, BadgeDefinitionWithCountDTO[]>
{
    private IUnitOfWork _unitOfWork;
    private IMapper _mapper;

    public GetAllDefinitionsWithLinkCountQueryHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        this._unitOfWork = unitOfWork;
        this._mapper = mapper;
    }

    public async Task<Result<BadgeDefinitionWithCountDTO[]>> Handle(GetAllDefinitionsWithLinkCountQuery request,
        CancellationToken cancellationToken)
    {
        // The request's cancellation token is not passed to this call.
        var badges = await this._unitOfWork.BadgesRepository.GetAllWithLinksAsync();
        // Sorting happens in memory after mapping; OrderBy is stable, so Sort values 2, 1, 1 come
        // out as 1, 1, 2 with the two 1s in repository order.
        return this._mapper.Map<BadgeDefinitionWithCountDTO[]>(badges).OrderBy(badge => badge.Sort).ToArray();
    }
}
