/*
 * Resolves a single object, identified by id and type, into a simple asset. The lookup returns it
 * only when the caller has documentation view permission. The validator checks the id and type
 * before the handler runs, and the handler builds the response from the first returned object.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Validations;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Objects.Interfaces;
using FluentValidation;

namespace Brivitro.Application.UseCases.GetParentObject
{
    public class GetParentObjectQuery : IQueryRequest<SimpleAssetDTO>
    {
        public required int ObjectId { get; init; }
        public required string ObjectType { get; init; }
    }

    internal sealed class GetParentObjectQueryHandler(
        IObjectsCompositeRepository objectsCompositeRepository)
        : IQueryRequestHandler<GetParentObjectQuery, SimpleAssetDTO>
    {
        public async Task<Result<SimpleAssetDTO>?> Handle(
            GetParentObjectQuery request,
            CancellationToken cancellationToken)
        {
            // The repository takes a collection of links, so the single requested object is
            // wrapped in a one-element array.
            var assetLinks = new[] {new ObjectIdWithType
            {
                ObjectId = request.ObjectId,
                ObjectType = request.ObjectType
            }};
            
            // Objects the caller may not view are left out of the result, so a hidden object looks
            // the same as a missing one.
            var objects = await objectsCompositeRepository.GetObjectsWithDocumentationViewPermissions<BaseAssetModel>(
                assetLinks,
                cancellationToken);

            // With no visible object, the handler yields null rather than a failure Result.
            if (!objects. Any())
            {
                return null;
            }

            // The builder is filled with the first object, which is non-null here after the
            // emptiness check. Only its Asset part is returned.
            return new SimpleAssetResponseBuilder()
                .SetAsset(objects.FirstOrDefault())
                .Build()
                .Asset;
        }
    }

    public sealed class GetParentObjectQueryValidator
        : AbstractValidator<GetParentObjectQuery>
    {
        public GetParentObjectQueryValidator()
        {
            RuleFor(query => query.ObjectId)
                .MustBeValidId();

            RuleFor(query => query.ObjectType)
                .MustBeValidObjectType();
        }
    }
}
