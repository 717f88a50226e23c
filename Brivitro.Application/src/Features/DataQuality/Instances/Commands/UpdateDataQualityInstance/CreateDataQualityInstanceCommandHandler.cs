/*
 * Applies an instance update command. The command is mapped to a DataQualityInstanceUpdate and
 * written through the instances repository, and the count that call returns decides success or
 * failure.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityInstance;

internal sealed class CreateDataQualityInstanceCommandHandler: ICommandRequestHandler<UpdateDataQualityInstanceCommand>
{
	private readonly IUnitOfWork unitOfWork;
	private readonly IMapper mapper;

	public CreateDataQualityInstanceCommandHandler(
		IUnitOfWork unitOfWork,
		IMapper mapper
		)
	{
		this.unitOfWork = unitOfWork;
		this.mapper = mapper;
	}

	public async Task<Result> Handle(UpdateDataQualityInstanceCommand request, CancellationToken cancellationToken)
	{
		var instanceUpdate = mapper.Map<DataQualityInstanceUpdate>(request);

		// A count of zero means no stored instance matched the id, so the result is not found
		// rather than a silent success.
		bool updated = await unitOfWork.DataQualityInstancesRepository.UpdateAsync(instanceUpdate, cancellationToken) != 0;
		if (!updated)
		{
			return Result.Failure(DataQualityInstanceErrors.notFound);
		}

		return Result.Success();
	}
}
