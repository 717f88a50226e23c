/*
 * Reads the glossary entry types through the unit of work's repository and wraps them in a
 * CollectionResponse, which converts to a successful result. The query carries no data, so only
 * the cancellation token is passed on. The handler builds no failure result of its own.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.GlossaryEntryTypes.Queries.GetGlossaryEntryTypes;

internal sealed class GetGlossaryEntryTypesQueryHandler : IQueryRequestHandler<GetGlossaryEntryTypesQuery, CollectionResponse<GlossaryEntryTypeResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetGlossaryEntryTypesQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<GlossaryEntryTypeResponse>>> Handle(GetGlossaryEntryTypesQuery request, CancellationToken cancellationToken)
    {
        var types = await unitOfWork.GlossaryEntryTypesRepository.GetTypes(cancellationToken);

        return new CollectionResponse<GlossaryEntryTypeResponse>(types);
    }
}
