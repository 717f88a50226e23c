/*
 * Looks up one custom field by Id and projects it into a CustomFieldSimpleResponse. The handler
 * forwards the Id and the cancellation token to ProjectToFirstOrDefault on the custom fields
 * repository and returns its result unchanged.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Models.Features.CustomFields;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.CustomFields.Queries.GetCustomFieldTitle
{
    public record GetCustomFieldSimpleQuery(int Id) : IQueryRequest<CustomFieldSimpleResponse>;

    internal sealed class GetCustomFieldSimpleQueryHandler : IQueryRequestHandler<GetCustomFieldSimpleQuery, CustomFieldSimpleResponse>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetCustomFieldSimpleQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result<CustomFieldSimpleResponse>> Handle(GetCustomFieldSimpleQuery request, CancellationToken cancellationToken) 
            => await unitOfWork.CustomFieldsRepository.ProjectToFirstOrDefault<CustomFieldSimpleResponse>(request.Id, cancellationToken);
    }
}
