/*
 * Fetches the custom fields of one glossary entry. The validator takes the unit of work and
 * confirms the entry exists, so a missing entry is reported through validation with the not-found
 * code and description. The handler itself only forwards the id to the repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using FluentValidation;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.GlossaryEntries.Errors;
using Brivitro.Persistence;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetGlossaryEntryCustomFields;

public sealed record GetGlossaryEntryCustomFieldsQuery(int GlossaryEntryId) : IQueryRequest<CustomFieldCollection>;

internal sealed class GetGlossaryEntryCustomFieldsQueryHandler : IQueryRequestHandler<GetGlossaryEntryCustomFieldsQuery, CustomFieldCollection>
{
    private readonly IUnitOfWork unitOfWork;

    public GetGlossaryEntryCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CustomFieldCollection>> Handle(GetGlossaryEntryCustomFieldsQuery request, CancellationToken cancellationToken)
    {
        // The repository's value is returned as it is, with no null or existence check here.
        return await unitOfWork.GlossaryEntriesRepository.GetCustomFieldsAsync(request.GlossaryEntryId, cancellationToken);
    }
}

public class GetGlossaryEntryCustomFieldsQueryValidator : AbstractValidator<GetGlossaryEntryCustomFieldsQuery>
{
    public GetGlossaryEntryCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.GlossaryEntryId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.GlossaryEntryId)
                    .MustAsync(async (glossaryEntryId, cancellationToken) =>
                        await unitOfWork.GlossaryEntriesRepository.ExistsAsync(glossaryEntryId, cancellationToken))
                    .WithErrorCode(GlossaryEntryErrors.notFound.Code)
                    .WithMessage(GlossaryEntryErrors.notFound.Description);
            });
    }
}
