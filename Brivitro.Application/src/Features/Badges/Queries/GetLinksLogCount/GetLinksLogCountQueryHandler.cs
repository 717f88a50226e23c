/*
 * Counts badge link log entries by passing the whole query, with its Sieve settings, to the badges
 * repository. The awaited int converts implicitly to the Result<int> the method returns.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Security;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksLogCount;

internal sealed class GetLinksLogCountQueryHandler : IQueryRequestHandler<GetLinksLogCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetLinksLogCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetLinksLogCountQuery request, CancellationToken cancellationToken)
    {
        return await _unitOfWork.BadgesRepository.GetBadgesLogCount(request, cancellationToken);
    }
}
