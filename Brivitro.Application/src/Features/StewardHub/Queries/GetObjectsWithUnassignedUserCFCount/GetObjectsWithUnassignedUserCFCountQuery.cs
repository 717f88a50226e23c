/*
 * Counts assets whose user-type custom field has no user assigned, following the same rules as the
 * listing query. The validator accepts only a route custom field id that passes MustBeValidId and
 * whose cached definition has Type USER; any other id fails with the cfNotTypeUser error. The
 * handler reloads that definition and asks the composite repository to count by the field's name,
 * passing the request as the Sieve model for filters.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using FluentValidation;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Common.Validations;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.StewardHub.Queries.GetObjectsWithUnassignedUserCFCount;

public class GetObjectsWithUnassignedUserCFCountQuery : SieveModel, IQueryRequest<int>
{
    [FromRoute] 
    public int CustomFieldId { get; init; }
}

public class GetObjectsWithUnassignedUserCFCountQueryAuthorizer : PermissionAuthorizer<GetObjectsWithUnassignedUserCFCountQuery>
{
    public GetObjectsWithUnassignedUserCFCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.StewardHub);
    }
}

internal sealed class GetObjectsWithUnassignedUserCFCountQueryHandler : IQueryRequestHandler<GetObjectsWithUnassignedUserCFCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetObjectsWithUnassignedUserCFCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetObjectsWithUnassignedUserCFCountQuery request, CancellationToken cancellationToken)
    {
        var customField = await _unitOfWork.CustomFieldsRepository.GetDefinitionWithClassificatorByIdFromCache(request.CustomFieldId, cancellationToken);
        // A missing definition gives a count of 0 rather than an error, in line with the listing
        // query's empty collection.
        if (customField == null)
        {
            return 0;
        }
        // The count looks up by field name, not id, and skips loading data sources since nothing
        // is built per asset.
        return await _unitOfWork.StewardHubCompositeRepository.GetObjectsWithoutAssignedUserCFCount(request, customField.FieldName, cancellationToken);
    }
}

public class GetObjectsWithUnassignedUserCFCountQueryValidator : AbstractValidator<GetObjectsWithUnassignedUserCFCountQuery>
{
    public GetObjectsWithUnassignedUserCFCountQueryValidator(IUnitOfWork unitOfWork)
    {
        // DependentRules defers the cache check until MustBeValidId has passed.
        RuleFor(getObjectsWithUnassignedUserCFCountQuery => getObjectsWithUnassignedUserCFCountQuery.CustomFieldId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // A null definition fails the pattern too, so an unknown field reports
                // cfNotTypeUser rather than not found; the When guard limits the lookup to ids
                // above zero.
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
