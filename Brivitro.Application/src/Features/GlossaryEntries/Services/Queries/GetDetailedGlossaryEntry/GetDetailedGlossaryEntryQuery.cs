/*
 * Looks up one glossary entry by id, projected into the detailed response shape, and turns a
 * missing row into a not-found failure. The query carries only the id. The validator checks it
 * with the shared id rule, and the handler reads through the unit of work's glossary entry
 * repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using FluentValidation;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.GlossaryEntries.Errors;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetDetailedGlossaryEntry;

public record GetDetailedGlossaryEntryQuery(int Id) : IQueryRequest<DetailedGlossaryEntryResponse>;

internal sealed class GetDetailedGlossaryEntryQueryHandler : IQueryRequestHandler<GetDetailedGlossaryEntryQuery, DetailedGlossaryEntryResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDetailedGlossaryEntryQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<DetailedGlossaryEntryResponse>> Handle(GetDetailedGlossaryEntryQuery request, CancellationToken cancellationToken)
    {
        // The repository projects straight to the response type, and the null check below shows it
        // yields null when no entry matches the id.
        var glossaryEntryDetails = await unitOfWork.GlossaryEntriesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<DetailedGlossaryEntryResponse>(request.Id, cancellationToken);

        // A found entry converts implicitly into a successful Result. Null becomes the glossary
        // entry not-found error.
        return glossaryEntryDetails is not null
            ? glossaryEntryDetails
            : Result<DetailedGlossaryEntryResponse>.Failure(GlossaryEntryErrors.notFound);
    }
}

public class GetDetailedGlossaryEntryQueryValidator : AbstractValidator<GetDetailedGlossaryEntryQuery>
{
    public GetDetailedGlossaryEntryQueryValidator()
    {
        RuleFor(getDetailedGlossaryEntryQuery => getDetailedGlossaryEntryQuery.Id).MustBeValidId();
    }
}
