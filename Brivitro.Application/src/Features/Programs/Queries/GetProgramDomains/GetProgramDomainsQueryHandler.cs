/*
 * Answers the program-domains query by loading the domains for the requested Id from the programs
 * repository and wrapping them in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramDomains
{
    internal sealed class GetProgramDomainsQueryHandler(
            IUnitOfWork unitOfWork)
        : IQueryRequestHandler<GetProgramDomainsQuery, CollectionResponse<SimpleDomainResponse>>
    {
        public async Task<Result<CollectionResponse<SimpleDomainResponse>>> Handle(
            GetProgramDomainsQuery request,
            CancellationToken cancellationToken)
        {
            // The CollectionResponse is handed back as the declared Result through an implicit
            // conversion, and cancellation flows through to the repository call.
            return new CollectionResponse<SimpleDomainResponse>(
                await unitOfWork.ProgramsRepository.GetDomainsByIdAsync(
                    request.Id,
                    cancellationToken));
        }
    }
}
