/*
 * Answers the get-all-definitions query by loading badge definitions through the unit of work's
 * badge repository and mapping them with AutoMapper into DTOs wrapped in a collection response.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.Badges.Queries.GetAllDefinitions;

internal sealed class GetAllDefinitionsQueryHandler :
    IQueryRequestHandler<GetAllDefinitionsQuery, CollectionResponse<BadgeDefinitionDTO>>
{
    private IUnitOfWork _unitOfWork;
    private IMapper _mapper;

    public GetAllDefinitionsQueryHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        this._unitOfWork = unitOfWork;
        this._mapper = mapper;
    }

    public async Task<Result<CollectionResponse<BadgeDefinitionDTO>>> Handle(GetAllDefinitionsQuery request,
        CancellationToken cancellationToken)
    {
        // No sorting is applied here, unlike the link-count handler, so callers get the
        // repository's order.
        var badgeDefinitions = await this._unitOfWork.BadgesRepository.GetBadgeDefinitions(cancellationToken);

        // Returning the response where a Result is expected relies on an implicit conversion from
        // value to Result.
        return new CollectionResponse<BadgeDefinitionDTO>(
            this._mapper.Map<IList<BadgeDefinitionDTO>>(badgeDefinitions));
    }
}
