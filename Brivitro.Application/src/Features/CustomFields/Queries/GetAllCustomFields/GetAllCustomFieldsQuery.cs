/*
 * Returns every custom field that the repository's GetAllAsync yields, wrapped in a
 * CollectionResponse. The query carries no parameters, so the handler passes only the cancellation
 * token down to the repository through the unit of work.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.CustomFields.Queries.GetAllCustomFields
{
    public record GetAllCustomFieldsQuery : IQueryRequest<CollectionResponse<CustomFieldResponse>>;

    internal sealed class GetAllCustomFieldsQueryHandler : IQueryRequestHandler<GetAllCustomFieldsQuery, CollectionResponse<CustomFieldResponse>>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetAllCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The wrapped collection becomes the Result through an implicit conversion, the same way
        /// as in the other custom field queries.
        /// </summary>
        public async Task<Result<CollectionResponse<CustomFieldResponse>>> Handle(GetAllCustomFieldsQuery request, CancellationToken cancellationToken)
            => new CollectionResponse<CustomFieldResponse>(
                await unitOfWork.CustomFieldsRepository.GetAllAsync(cancellationToken)
            );
    }
}
