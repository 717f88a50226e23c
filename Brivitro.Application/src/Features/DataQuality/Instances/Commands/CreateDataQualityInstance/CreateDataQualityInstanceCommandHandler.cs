/*
 * Creates a standard data quality instance by mapping the command to a persistence model and
 * handing it to the instances repository, returning the repository's Result<int> unchanged.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityInstance;

internal sealed class CreateDataQualityInstanceCommandHandler
    : ICommandRequestHandler<CreateDataQualityInstanceCommand, int>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;

    public CreateDataQualityInstanceCommandHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public async Task<Result<int>> Handle(CreateDataQualityInstanceCommand request,
        CancellationToken cancellationToken)
    {
        // This relies on an AutoMapper map from the command to DataQualityCreateInstance.
        var model = mapper.Map<DataQualityCreateInstance>(request);

        // No save call follows here, so writing the instance is left to the repository's
        // CreateAsync.
        return await unitOfWork.DataQualityInstancesRepository.CreateAsync(model, cancellationToken);
    }
}
