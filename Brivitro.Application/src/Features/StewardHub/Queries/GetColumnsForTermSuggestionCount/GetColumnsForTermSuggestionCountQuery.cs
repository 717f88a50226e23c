/*
 * Counts the columns tied to one term suggestion, the count counterpart of the column listing
 * query. The query carries Sieve filter and paging fields plus the suggestion id from the route,
 * requires the StewardHub license, and has its id checked by MustBeValidId. The handler passes
 * both the id and the whole query, as the Sieve model, to the repository and returns its count
 * unchanged.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Queries.GetColumnsForTermSuggestionCount;

public sealed class GetColumnsForTermSuggestionCountQuery : SieveModel, IQueryRequest<int>
{
    [FromRoute] 
    public int SuggestionId { get; init; }
}

public class GetColumnsForTermSuggestionCountQueryAuthorizer : PermissionAuthorizer<GetColumnsForTermSuggestionCountQuery>
{
    public GetColumnsForTermSuggestionCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.StewardHub);
    }
}

internal sealed class GetColumnsForTermSuggestionCountQueryHandler : IQueryRequestHandler<GetColumnsForTermSuggestionCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetColumnsForTermSuggestionCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }
    
    public async Task<Result<int>> Handle(GetColumnsForTermSuggestionCountQuery request, CancellationToken cancellationToken)
    {
        // Unlike the listing query, this needs no data source lookup, because only a number is
        // returned.
        return await _unitOfWork.TermSuggestionsRepository.GetColumnsForTermSuggestionCount(request.SuggestionId, request, cancellationToken);
    }
}

public sealed class GetColumnsForTermSuggestionCountQueryValidator : AbstractValidator<GetColumnsForTermSuggestionCountQuery>
{
    public GetColumnsForTermSuggestionCountQueryValidator()
    {
        RuleFor(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery.SuggestionId)
            .MustBeValidId();
    }
}
