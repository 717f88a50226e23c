/*
 * Lists data sets through the repository's plain ProjectToListAsync projection, unlike the edit
 * variant, which calls the edit-permission method. The Sieve fields on the query go to the
 * repository unchanged, and each BaseAssetModel becomes a SimpleAssetDTO.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

using MediatR;

using Sieve.Models;

namespace Brivitro.Application.Features.DataSets.Queries.GetAllDataSets.GetAllDataSetsByDocumentationView;

public sealed class GetAllDataSetsByDocumentationViewQuery : SieveModel, IQueryRequest<CollectionResponse<SimpleAssetDTO>>
{
}

internal sealed class GetAllDataSetsByDocumentationViewQueryHandler : IQueryRequestHandler<GetAllDataSetsByDocumentationViewQuery, CollectionResponse<SimpleAssetDTO>>
{
	private IUnitOfWork unitOfWork;

	public GetAllDataSetsByDocumentationViewQueryHandler(IUnitOfWork unitOfWork)
	{
		this.unitOfWork = unitOfWork;
	}

	public async Task<Result<CollectionResponse<SimpleAssetDTO>>> Handle(GetAllDataSetsByDocumentationViewQuery request, CancellationToken cancellationToken)
	{
		// The mapping runs through Select, so each element is built by its own builder only when
		// the sequence is enumerated.
		return Result.Success(new CollectionResponse<SimpleAssetDTO>((await unitOfWork.DataSetsRepository.ProjectToListAsync<BaseAssetModel>(request, cancellationToken))
			.Select(baseAssetModel =>
			{
				return new SimpleAssetResponseBuilder()
				.SetAsset(baseAssetModel)
				.Build()
				.Asset;
			})));
	}
}
