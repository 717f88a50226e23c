/*
 * Returns the programs tied to one data source. The query carries the data source id and the
 * program query parameters, and the validator checks the id. The handler passes both values to the
 * public data sources repository and wraps the returned list in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Programs;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimplePrograms;

public record GetDataSourceSimpleProgramsQuery(int Id, ProgramsQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<SimpleProgramResponse>>;

internal sealed class GetDataSourceSimpleProgramsQueryHandler : IQueryRequestHandler<GetDataSourceSimpleProgramsQuery,
    CollectionResponse<SimpleProgramResponse>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDataSourceSimpleProgramsQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleProgramResponse>>> Handle(GetDataSourceSimpleProgramsQuery request,
        CancellationToken cancellationToken)
    {
        // Filtering and projection to SimpleProgramResponse happen in the repository. The handler
        // adds no checks of its own, so an unknown id yields whatever list the repository returns
        // instead of a failure.
        var projectedList = await _unitOfWork.PublicDataSourcesRepository.GetSimpleProgramsListAsync(request.Id,
            request.QueryParameters, cancellationToken);
        // No Result factory is called, so the collection becomes a Result through an implicit
        // conversion.
        return new CollectionResponse<SimpleProgramResponse>(projectedList);
    }
}

public class GetDataSourceSimpleProgramsQueryValidator : AbstractValidator<GetDataSourceSimpleProgramsQuery>
{
    public GetDataSourceSimpleProgramsQueryValidator()
    {
        // Only Id is checked here. QueryParameters passes through unvalidated.
        RuleFor(getDataSourceSimpleProgramsQuery => getDataSourceSimpleProgramsQuery.Id)
            .MustBeValidId();
    }
}
