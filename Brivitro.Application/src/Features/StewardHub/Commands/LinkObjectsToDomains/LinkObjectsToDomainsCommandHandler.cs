/*
 * Links objects to domain containers, persists the change, then triggers a permission
 * recalculation. The repository returns the objects it linked, and the response reports the
 * requested objects that are not among them.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.StewardHub.Responses;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.LinkObjectsToDomains
{
    internal sealed class LinkObjectsToDomainsCommandHandler : ICommandRequestHandler<LinkObjectsToDomainsCommand, LinkObjectsToDomainsCommandResponse>
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IPermissionRecalculationService _permissionRecalculationService;

        public LinkObjectsToDomainsCommandHandler(IUnitOfWork unitOfWork, IPermissionRecalculationService permissionRecalculationService)
        {
            _unitOfWork = unitOfWork;
            _permissionRecalculationService = permissionRecalculationService;
        }

        public async Task<Result<LinkObjectsToDomainsCommandResponse>> Handle(LinkObjectsToDomainsCommand request, CancellationToken cancellationToken)
        {
            var objectsLinked= await _unitOfWork.StewardHubCompositeRepository.LinkObjectsToDomains(
                request.ObjectList,
                request.LinkableContainerList,
                request.DomainType,
                cancellationToken
                );
            
            // The save comes before the recalculation, so the recalculation only starts once the
            // save completes; a save that throws skips it.
            await _unitOfWork.SaveChangesAsync(cancellationToken);
            await _permissionRecalculationService.Recalculate("DATABASE");

            // Except is deferred and removes duplicates: with A and B requested and only A linked,
            // the response receives a sequence that yields only B.
            return new LinkObjectsToDomainsCommandResponse(request.ObjectList.Except(objectsLinked));
        }
    }
}
