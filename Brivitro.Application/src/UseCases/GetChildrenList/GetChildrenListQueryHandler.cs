/*
 * Answers the children-list query by loading an object's children, every data source and the
 * badges for those children, then merging them into one response per child. Handle awaits the
 * three loads one after another and passes the results to GetChildrenListDTO. That method builds
 * each response through AssetWithBadgesResponseBuilder. A null children list becomes an empty
 * result rather than an error.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Helpers.Extensions.CollectionExtension;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.UseCases.GetChildrenList
{
    internal sealed class GetChildrenListQueryHandler : IQueryRequestHandler<GetChildrenListQuery, IEnumerable<AssetWithBadgeResponse>>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBadgeLinksQueryService badgeLinksQueryService;

        public GetChildrenListQueryHandler(IUnitOfWork unitOfWork, IBadgeLinksQueryService badgeLinksQueryService)
        {
            this.unitOfWork = unitOfWork;
            this.badgeLinksQueryService = badgeLinksQueryService;
        }

        public async Task<Result<IEnumerable<AssetWithBadgeResponse>>> Handle(GetChildrenListQuery request,
            CancellationToken cancellationToken)
        {
            // The request object is passed again as the third argument, so whatever filtering or
            // paging it carries reaches the repository along with the parent's ID and type.
            var children = await unitOfWork.ChildrenCompositeRepository.GetChildrenListByIdAndTypeAsync(request.ObjectId, request.ObjectType, request, cancellationToken);
            var dataSources = await GetDataSources(cancellationToken);
            // children can be null here, so the ?? [] fallback asks for badges of no objects
            // instead of throwing.
            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(children?.Select(child => new ObjectIdWithType(child.Id, child.Type)) ?? [], cancellationToken);

            return Result<IEnumerable<AssetWithBadgeResponse>>.Success(GetChildrenListDTO(children, dataSources, badges));
        }

        /// <summary>
        /// Loads the whole data-source list without permission filtering; each child is matched
        /// against it inside the builder.
        /// </summary>
        private async Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
        {
            return await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);
        }

        private IEnumerable<AssetWithBadgeResponse> GetChildrenListDTO(
            List<BaseAssetModelWithDescription> children,
            IList<SimpleDataSourceDTO> dataSource,
            BadgesDictionary<BadgeForObjectDto> badges)
        {
            if (children.IsListNullOrEmpty())
            {
                return [];
            }

            // Select is lazy: the builder runs for each child only when the caller enumerates the
            // result, which happens after Handle has returned.
            return children.Select(Func);

            AssetWithBadgeResponse Func(BaseAssetModelWithDescription child)
            {

                return new AssetWithBadgesResponseBuilder()
                    .SetAsset(child, badges.GetValueOrEmptyList(child.Id, child.Type))
                    .SetDataSource(child, dataSource)
                    .Build();
            }
        }


    }
}
