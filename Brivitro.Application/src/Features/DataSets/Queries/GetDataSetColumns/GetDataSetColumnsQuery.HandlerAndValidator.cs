/*
 * Returns the columns of one data set. The handler passes the id and the caller's
 * ColumnsQueryParameters unchanged to the repository, wraps the result in a CollectionResponse and
 * relies on an implicit conversion to Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.Columns;

using Brivitro.Shared.Enums;

using MediatR;
using FluentValidation;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetColumns;

public record GetDataSetColumnsQuery(
    int Id,
    ColumnsQueryParameters ColumnsQueryParameters) : IQueryRequest<CollectionResponse<SimpleColumnResponse>>;

internal sealed class GetDataSetColumnsQueryHandler : IQueryRequestHandler<GetDataSetColumnsQuery, CollectionResponse<SimpleColumnResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDataSetColumnsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleColumnResponse>>> Handle(GetDataSetColumnsQuery request, CancellationToken cancellationToken)
    {
        // The repository result is handed to the response as received; any use of the parameters
        // happens inside GetColumnsByIdAsync.
        return new CollectionResponse<SimpleColumnResponse>(await unitOfWork.DataSetsRepository.GetColumnsByIdAsync(request.Id, request.ColumnsQueryParameters, cancellationToken));
    }
}

public class GetDataSetColumnsQueryValidator : AbstractValidator<GetDataSetColumnsQuery>
{
    public GetDataSetColumnsQueryValidator()
    {
        // Only the id is validated; ColumnsQueryParameters has no rule, so its values reach the
        // repository exactly as sent.
        RuleFor(getDataSetColumnsQuery => getDataSetColumnsQuery.Id).MustBeValidId();
    }
}
