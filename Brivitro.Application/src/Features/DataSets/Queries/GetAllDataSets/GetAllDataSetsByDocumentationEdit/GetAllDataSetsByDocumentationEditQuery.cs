/*
 * Lists data sets through the repository's edit-permission projection. The query object carries
 * Sieve filtering, sorting and paging fields and is passed straight to the repository. Each
 * returned BaseAssetModel is then turned into a SimpleAssetDTO by a builder.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

using Sieve.Models;

namespace Brivitro.Application.Features.DataSets.Queries.GetAllDataSets.GetAllDataSetsByDocumentationEdit;

public sealed class GetAllDataSetsByDocumentationEditQuery : SieveModel, IQueryRequest<CollectionResponse<SimpleAssetDTO>>
{
}

internal sealed class GetAllDataSetsByDocumentationEditQueryHandler : IQueryRequestHandler<GetAllDataSetsByDocumentationEditQuery, CollectionResponse<SimpleAssetDTO>>
{
	private IUnitOfWork unitOfWork;

	public GetAllDataSetsByDocumentationEditQueryHandler(IUnitOfWork unitOfWork)
	{
		this.unitOfWork = unitOfWork;
	}

	public async Task<Result<CollectionResponse<SimpleAssetDTO>>> Handle(GetAllDataSetsByDocumentationEditQuery request, CancellationToken cancellationToken)
	{
		return Result.Success(new CollectionResponse<SimpleAssetDTO>((await unitOfWork.DataSetsRepository.ProjectToListWithEditPermissionsAsync<BaseAssetModel>(request, cancellationToken))
			.Select(baseAssetModel =>
			{
				// A new builder is created for each element, so no state carries over between
				// assets; an empty result yields an empty collection.
				return new SimpleAssetResponseBuilder()
				.SetAsset(baseAssetModel)
				.Build()
				.Asset;
			})));
	}
}
