/*
 * Validates the program-areas query: only the Id is checked, through MustBeValidId, and no lookup
 * confirms that the program exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramAreas;

public class GetProgramAreasQueryValidator : AbstractValidator<GetProgramAreasQuery>
{
    public GetProgramAreasQueryValidator()
    {
        RuleFor(getProgramAreasQuery => getProgramAreasQuery.Id)
            .MustBeValidId();
    }
}
