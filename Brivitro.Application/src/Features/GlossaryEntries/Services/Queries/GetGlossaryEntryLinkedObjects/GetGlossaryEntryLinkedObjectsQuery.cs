/*
 * Returns the objects linked to one glossary entry as a collection response. The query carries the
 * id and a LinkedObjectsQueryParameters value. Both go unchanged to the repository through the
 * unit of work, which decides how the parameters apply.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using FluentValidation;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryLinkedObjects;

public record GetGlossaryEntryLinkedObjectsQuery(int Id, LinkedObjectsQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<LinkedObjectResponse>>;

internal sealed class GetGlossaryEntryLinkedObjectsQueryHandler : IQueryRequestHandler<GetGlossaryEntryLinkedObjectsQuery, CollectionResponse<LinkedObjectResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetGlossaryEntryLinkedObjectsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<CollectionResponse<LinkedObjectResponse>>> Handle(GetGlossaryEntryLinkedObjectsQuery request, CancellationToken cancellationToken)
    {
        // QueryParameters is handed over as received. The validator below checks only the id, so
        // nothing in this file constrains the parameters.
        var linkedObjects = await unitOfWork.GlossaryEntriesRepository.GetLinkedObjectsAsync(request.Id, request.QueryParameters, cancellationToken);
        
        // As with the areas and domains queries, a missing entry is not turned into a failure.
        return new CollectionResponse<LinkedObjectResponse>(linkedObjects);
    }
}

public class GetGlossaryEntryLinkedObjectsQueryValidator : AbstractValidator<GetGlossaryEntryLinkedObjectsQuery>
{
    public GetGlossaryEntryLinkedObjectsQueryValidator()
    {
        RuleFor(getGlossaryEntryLinkedObjectsQuery => getGlossaryEntryLinkedObjectsQuery.Id).MustBeValidId();
    }
}
