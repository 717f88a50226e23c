/*
 * Deletes a custom data quality instance and then the rules tied to its RuleId, inside one
 * transaction so that both deletes commit together. A zero delete count returns notFound. Any
 * exception is logged, rolled back and returned as an INTERNAL_SERVER_ERROR failure with the
 * exception message. The transaction is disposed on every path.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Microsoft.Extensions.Logging;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityCustomInstance;

public sealed class DeleteDataQualityCustomInstanceCommandHandler(IUnitOfWork unitOfWork, ILogger<DeleteDataQualityCustomInstanceCommandHandler> logger)
    : ICommandRequestHandler<DeleteDataQualityCustomInstanceCommand>
{
    public async Task<Result> Handle(DeleteDataQualityCustomInstanceCommand request, CancellationToken cancellationToken)
    {
        var transaction = await unitOfWork.BeginTransactionAsync(cancellationToken);

        try
        {
            // The instance is read before it is deleted because its RuleId is still needed for the
            // rule delete that follows.
            var instance = await unitOfWork.DataQualityInstancesRepository.GetByIdAsync(request.InstanceId, cancellationToken);

            var result = await unitOfWork.DataQualityInstancesRepository.DeleteInstanceAsync(request.InstanceId, cancellationToken);

            // Zero affected rows means nothing matched the id, so the handler returns notFound and
            // skips the commit.
            if (result == 0)
            {
                return Result.Failure(_Errors.DataQualityInstanceErrors.notFound);
            }

            unitOfWork.DataQualityRulesRepository.DeleteWhere(rule => rule.RuleId == instance.RuleId);

            await transaction.CommitAsync(cancellationToken);
            return Result.Success();
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Failed to delete custom data quality instance. InstanceId: {InstanceId}", request.InstanceId);
            await transaction.RollbackAsync(cancellationToken);

            return Result.Failure(new ApplicationError("INTERNAL_SERVER_ERROR", ex.Message));
        }
        finally
        {
            await transaction.DisposeAsync();
        }
    }
}
