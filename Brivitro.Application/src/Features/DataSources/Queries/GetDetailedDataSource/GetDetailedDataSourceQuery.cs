/*
 * Fetches one data source by id, projected to DetailedDataSourceResponse by the public data
 * sources repository. The validator checks the id. The handler turns an empty lookup into a
 * not-found failure, so callers get either the projected data source or that error.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDetailedDataSource;

public record GetDetailedDataSourceQuery(int Id) : IQueryRequest<DetailedDataSourceResponse>;

internal sealed class GetDetailedDataSourceQueryHandler : IQueryRequestHandler<GetDetailedDataSourceQuery,
    DetailedDataSourceResponse>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDetailedDataSourceQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<DetailedDataSourceResponse>> Handle(GetDetailedDataSourceQuery request,
        CancellationToken cancellationToken)
    {
        // The repository both looks up the row and projects it. A null result means no row matched
        // the id.
        var dataSource = await _unitOfWork.PublicDataSourcesRepository
            .ProjectToFirstOrDefaultWithoutPermissionsAsync<DetailedDataSourceResponse>(request.Id, cancellationToken);

        // The null-coalescing operator picks between two outcomes: a found response converts
        // implicitly to a successful Result, and null becomes a DataSourceErrors.notFound failure.
        return dataSource ?? Result<DetailedDataSourceResponse>.Failure(DataSourceErrors.notFound);
    }
}

public class GetDetailedDataSourceQueryValidator : AbstractValidator<GetDetailedDataSourceQuery>
{
    public GetDetailedDataSourceQueryValidator()
    {
        RuleFor(getDetailedDataSourceQuery => getDetailedDataSourceQuery.Id)
            .MustBeValidId();
    }
}
