/*
 * Rejects a simple-areas query whose Id fails MustBeValidId; no lookup confirms that the data
 * source exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleAreas;

public class GetDataSourceSimpleDomainsQueryValidator : AbstractValidator<GetDataSourceSimpleAreasQuery>
{
    public GetDataSourceSimpleDomainsQueryValidator()
    {
        RuleFor(getDataSourceSimpleAreasQuery => getDataSourceSimpleAreasQuery.Id)
            .MustBeValidId();
    }
}
