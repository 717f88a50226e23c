/*
 * Defines a parameterless query for custom field definitions, an authorizer that lets it run only
 * for the Admin role, and its handler. The handler reads the definitions through the unit of
 * work's custom fields repository and wraps them in a CollectionResponse. The returned collection
 * is exactly what GetAllDefinitionsAsync yields, with no filtering or ordering added here.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.CustomFields.Queries.GetAllCustomFieldDefinitions
{
    public class GetAllCustomFieldDefinitionsQuery : IQueryRequest<CollectionResponse<CustomFieldDefinitionResponse>>
    {
    }

    public class GetAllCustomFieldDefinitionsQueryAuthorizer : PermissionAuthorizer<GetAllCustomFieldDefinitionsQuery>
    {
        public GetAllCustomFieldDefinitionsQueryAuthorizer()
        {
            Require().Role(RoleActionType.RoleAction.Admin);
        }
    }

    internal sealed class GetAllCustomFieldDefinitionsQueryHandler : IQueryRequestHandler<GetAllCustomFieldDefinitionsQuery, CollectionResponse<CustomFieldDefinitionResponse>>
    {
        private IUnitOfWork _unitOfWork;

        public GetAllCustomFieldDefinitionsQueryHandler(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The CollectionResponse is returned where a Result is expected, so it becomes the Result
        /// through an implicit conversion.
        /// </summary>
        public async Task<Result<CollectionResponse<CustomFieldDefinitionResponse>>> Handle(GetAllCustomFieldDefinitionsQuery request, CancellationToken cancellationToken)
            => new CollectionResponse<CustomFieldDefinitionResponse>(await _unitOfWork.CustomFieldsRepository.GetAllDefinitionsAsync(cancellationToken));
    }
}
