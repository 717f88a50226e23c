/*
 * Lists the columns tied to one term suggestion and enriches each column with its parent object
 * and data source. The query inherits Sieve's filter, sort and paging fields and is passed whole
 * to the repository as the Sieve model, while the suggestion id comes from the route. The handler
 * loads the columns, then loads the data sources once. A fresh builder for each column then looks
 * up that column's source by DataSourceId.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using FluentValidation;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.StewardHub.Builders;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Queries.GetColumnsForTermSuggestion;

public sealed class GetColumnsForTermSuggestionQuery : SieveModel, IQueryRequest<CollectionResponse<ColumnForTermSuggestionDTO>>
{
    [FromRoute] 
    public int SuggestionId { get; init; }
}

public class GetColumnsForTermSuggestionQueryAuthorizer : PermissionAuthorizer<GetColumnsForTermSuggestionQuery>
{
    public GetColumnsForTermSuggestionQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.StewardHub);
    }
}

/// <summary>
/// The handler depends only on the unit of work, which gives it both the term suggestions and data
/// sources repositories.
/// </summary>
internal sealed class GetColumnsForTermSuggestionQueryHandler : IQueryRequestHandler<GetColumnsForTermSuggestionQuery, CollectionResponse<ColumnForTermSuggestionDTO>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetColumnsForTermSuggestionQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<ColumnForTermSuggestionDTO>>> Handle(
        GetColumnsForTermSuggestionQuery request,
        CancellationToken cancellationToken)
    {
        var columns = await _unitOfWork.TermSuggestionsRepository.GetColumnsForTermSuggestion(request.SuggestionId, request, cancellationToken);
        // Data sources are fetched a single time per request rather than once per column, and they
        // are loaded without permission filtering.
        var dataSources = await GetDataSources(cancellationToken);

        // The same column object is passed to both SetColumn and SetParentObject, so the parent
        // object details come from the column row itself.
        return new CollectionResponse<ColumnForTermSuggestionDTO>(columns
            .Select(column =>
                new StewardHubColumnForTermSuggestionDTOBuilder()
                    .SetColumn(column)
                    .SetParentObject(column)
                    .SetDataSource(column.DataSourceId, dataSources)
                    .Build()
            )
        );
    }

    private async Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        return await _unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);
    }
}

/// <summary>
/// Checks the route suggestion id with the shared MustBeValidId rule.
/// </summary>
public class GetColumnsForTermSuggestionQueryValidator : AbstractValidator<GetColumnsForTermSuggestionQuery>
{
    public GetColumnsForTermSuggestionQueryValidator()
    {
        RuleFor(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery.SuggestionId)
            .MustBeValidId();
    }
}
