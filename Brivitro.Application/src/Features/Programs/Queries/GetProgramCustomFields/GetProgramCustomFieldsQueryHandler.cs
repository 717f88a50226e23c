/*
 * Answers the custom-fields query by asking the programs repository for the custom fields of
 * ProgramId and returning its awaited result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramCustomFields;

internal sealed class GetProgramCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetProgramCustomFieldsQuery, CustomFieldCollection>
{
    public async Task<Result<CustomFieldCollection>> Handle(
        GetProgramCustomFieldsQuery request,
        CancellationToken cancellationToken)
    {
        // Unlike the areas, domains, glossary and parameters handlers, this handler does not wrap
        // the result in a CollectionResponse.
        return await unitOfWork
            .ProgramsRepository
            .GetCustomFieldsAsync(request.ProgramId, cancellationToken);
    }
}
