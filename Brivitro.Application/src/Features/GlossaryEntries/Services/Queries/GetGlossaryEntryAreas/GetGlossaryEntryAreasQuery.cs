/*
 * Returns the areas linked to one glossary entry, wrapped in a collection response. The validator
 * applies the shared id rule to the query's id. The handler passes that id to the glossary entry
 * repository through the unit of work.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using FluentValidation;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryAreas;

public record GetGlossaryEntryAreasQuery(int Id) : IQueryRequest<CollectionResponse<SimpleAreaResponse>>;

internal sealed class GetGlossaryEntryAreasQueryHandler : IQueryRequestHandler<GetGlossaryEntryAreasQuery, CollectionResponse<SimpleAreaResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetGlossaryEntryAreasQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<CollectionResponse<SimpleAreaResponse>>> Handle(GetGlossaryEntryAreasQuery request, CancellationToken cancellationToken)
    {
        var areas = await unitOfWork.GlossaryEntriesRepository.GetAreasByIdAsync(request.Id, cancellationToken);

        // There is no not-found branch. Whatever the repository returns for the id is wrapped and
        // returned as success, even if it is empty.
        return new CollectionResponse<SimpleAreaResponse>(areas);
    }
}

public class GetGlossaryEntryAreasQueryValidator : AbstractValidator<GetGlossaryEntryAreasQuery>
{
    public GetGlossaryEntryAreasQueryValidator()
    {
        RuleFor(getGlossaryEntryAreasQuery => getGlossaryEntryAreasQuery.Id).MustBeValidId();
    }
}
