/*
 * Lists assets whose user-type custom field has no user assigned, and attaches each asset's data
 * source or glossary. The validator first checks the route custom field id, and only if that
 * passes does it load the field definition from cache and require its Type to be USER. The handler
 * loads the same definition and queries the composite repository by the field's name, with the
 * request as the Sieve model. It then builds one DTO per asset against a merged list of data
 * sources and glossaries.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Common.Sieve;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.StewardHub.Builders;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Common.Validations;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Queries.GetObjectsWithUnassignedUserCF;

public class GetObjectsWithUnassignedUserCFQuery : SieveModel, IQueryRequest<CollectionResponse<StewardHubAssetDTO>>
{
    /// <summary>
    /// Unlike the other StewardHub queries here, this id has a public setter rather than init.
    /// </summary>
    [FromRoute] public int CustomFieldId { get; set; }
}

public class GetObjectsWithUnassignedUserCFQueryAuthorizer: PermissionAuthorizer<GetObjectsWithUnassignedUserCFQuery>
{
    public GetObjectsWithUnassignedUserCFQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.StewardHub);
    }
}

internal sealed class GetObjectsWithUnassignedUserCFQueryHandler : IQueryRequestHandler<GetObjectsWithUnassignedUserCFQuery, CollectionResponse<StewardHubAssetDTO>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetObjectsWithUnassignedUserCFQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<StewardHubAssetDTO>>> 
        Handle(GetObjectsWithUnassignedUserCFQuery request,
               CancellationToken cancellationToken)
    {
        var customField = await _unitOfWork.CustomFieldsRepository.GetDefinitionWithClassificatorByIdFromCache(request.CustomFieldId, cancellationToken);

        // A missing definition yields an empty collection instead of an error result.
        if (customField == null)
        {
            return new CollectionResponse<StewardHubAssetDTO>(Enumerable.Empty<StewardHubAssetDTO>());
        }

        // The repository matches on the custom field's name, not its id.
        var assets = await _unitOfWork.StewardHubCompositeRepository.GetObjectsWithoutAssignedUserCF(request, customField.FieldName, cancellationToken);
        var dataSources = await GetDataSources(cancellationToken);
        
        return new CollectionResponse<StewardHubAssetDTO>(assets
            .Select(asset =>
                new StewardHubAssetDTOBuilder()
                    .SetAsset(asset)
                    .SetDataSource(asset.DataSourceId, dataSources)
                    .Build()
            )
        );
    }

    /// <summary>
    /// Data sources come first and glossaries after, so assets from either kind of source can find
    /// their entry by DataSourceId; both lists are loaded without permission filtering.
    /// </summary>
    private async Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        var dataSources = await _unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);
        var glossaries = await _unitOfWork.GlossariesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);
        return dataSources.Concat(glossaries).ToList();
    }
}

public class GetObjectsWithUnassignedUserCFQueryValidator : AbstractValidator<GetObjectsWithUnassignedUserCFQuery>
{
    public GetObjectsWithUnassignedUserCFQueryValidator (IUnitOfWork unitOfWork)
    {
        // MustBeValidId runs first; DependentRules keeps the cache lookup from running when the id
        // has already failed it.
        RuleFor(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery.CustomFieldId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // The property pattern is false for a null result, so an unknown custom field also
                // fails here with the cfNotTypeUser code. For example, id 7 with Type TEXT fails,
                // and so does an id with no definition at all.
                RuleFor(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery)
                    .MustAsync(async (getObjectsWithUnassignedUserCFQuery, cancellationToken) => (
                        await unitOfWork.CustomFieldsRepository.GetDefinitionWithClassificatorByIdFromCache(
                            getObjectsWithUnassignedUserCFQuery.CustomFieldId,
                            cancellationToken
                        ) is { Type: "USER" }
                    ))
                    .When(getObjectsWithUnassignedUserCFQuery => getObjectsWithUnassignedUserCFQuery.CustomFieldId > 0)
                    .WithErrorCode(CustomFieldErrors.cfNotTypeUser.Code)
                    .WithMessage(CustomFieldErrors.cfNotTypeUser.Description);
            });
    }
}
