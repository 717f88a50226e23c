/*
 * Enables a stored data quality instance by id and maps a zero affected-row count to notFound.
 * Nothing here catches exceptions, so repository failures reach the caller.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityCustomInstance;

public sealed class EnableDataQualityCustomInstanceCommandHandler(IUnitOfWork unitOfWork)
    : ICommandRequestHandler<EnableDataQualityCustomInstanceCommand>
{
    private IUnitOfWork unitOfWork = unitOfWork;

    public async Task<Result> Handle(EnableDataQualityCustomInstanceCommand request, CancellationToken cancellationToken)
    {
        var result = await unitOfWork.DataQualityInstancesRepository.EnableInstanceAsync(request.InstanceId, cancellationToken);

        if (result == 0)
        {
            return Result.Failure(_Errors.DataQualityInstanceErrors.notFound);
        }

        return Result.Success();
    }
}
