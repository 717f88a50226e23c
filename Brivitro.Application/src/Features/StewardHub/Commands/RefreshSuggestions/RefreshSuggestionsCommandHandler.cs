/*
 * Handles the refresh request by delegating entirely to the composite repository and reporting
 * success once it finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.StewardHub.Commands.RefreshSuggestions
{
    class RefreshSuggestionsCommandHandler : ICommandRequestHandler<RefreshSuggestionsCommand>
    {
        private readonly IUnitOfWork _unitOfWork;
        public RefreshSuggestionsCommandHandler(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<Result> Handle(RefreshSuggestionsCommand request, CancellationToken cancellationToken)
        {
            await _unitOfWork.StewardHubCompositeRepository.RefreshSuggestions(cancellationToken);
            // Success is unconditional: an exception from the repository propagates instead of
            // becoming a failure result.
            return Result.Success();
        }
    }
}
