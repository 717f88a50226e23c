/*
 * Answers a single glossary entry request by asking the glossary entries repository to project the
 * row with the requested id straight into a SimpleGlossaryEntryResponse. When no entry is found,
 * the handler returns the GlossaryEntryErrors.notFound failure result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.GlossaryEntries.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetSimpleGlossaryEntry;

internal sealed class GetSimpleGlossaryEntryQueryHandler : IQueryRequestHandler<GetSimpleGlossaryEntryQuery, SimpleGlossaryEntryResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleGlossaryEntryQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleGlossaryEntryResponse>> Handle(GetSimpleGlossaryEntryQuery request, CancellationToken cancellationToken)
    {
        var item =
            await unitOfWork.GlossaryEntriesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleGlossaryEntryResponse>(
                request.Id, cancellationToken);
        // A non-null item becomes a successful result through Result's implicit conversion from
        // the response type. Null means no entry matched the id.
        if (item != null)
            return item;

        return Result<SimpleGlossaryEntryResponse>.Failure(GlossaryEntryErrors.notFound);
    }
}
