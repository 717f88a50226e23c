/*
 * Deletes a non-custom data quality instance with one repository call. There is no explicit
 * transaction, and no rule rows are removed. A zero affected-row count maps to notFound. Any
 * exception is logged with the instance id and returned as an INTERNAL_SERVER_ERROR failure
 * carrying the exception message.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityInstance;

internal sealed class DeleteDataQualityInstanceCommandHandler(IUnitOfWork unitOfWork, ILogger<DeleteDataQualityInstanceCommandHandler> logger)
    : ICommandRequestHandler<DeleteDataQualityInstanceCommand>
{
    public async Task<Result> Handle(DeleteDataQualityInstanceCommand request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await unitOfWork.DataQualityInstancesRepository.DeleteInstanceAsync(request.InstanceId, cancellationToken);

            if (result == 0)
            {
                return Result.Failure(_Errors.DataQualityInstanceErrors.notFound);
            }

            return Result.Success();
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Failed to delete data quality instance. InstanceId: {InstanceId}", request.InstanceId);
            return Result.Failure(new ApplicationError("INTERNAL_SERVER_ERROR", ex.Message));
        }
    }
}
