/*
 * Updates a custom data quality instance and the rule it points to as one database transaction,
 * reporting the outcome as a Result instead of throwing. The handler opens the transaction,
 * updates the instance row, then updates the rule found through the instance's RuleId. It commits
 * only when both updates touch at least one row. Any exception rolls the transaction back and
 * becomes an internal error result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.Logging;
using Brivitro.Application.Features.DataQuality._Errors;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityCustomInstance;

internal sealed class UpdateDataQualityCustomInstanceCommandHandler : ICommandRequestHandler<UpdateDataQualityCustomInstanceCommand>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly ILogger<UpdateDataQualityCustomInstanceCommandHandler> logger;
    
    public UpdateDataQualityCustomInstanceCommandHandler(IUnitOfWork unitOfWork, IBaseCurrentUserService currentUserService, ILogger<UpdateDataQualityCustomInstanceCommandHandler> logger)
    {
        this.unitOfWork = unitOfWork;
        this.currentUserService = currentUserService;
        this.logger = logger;
    }

    public async Task<Result> Handle(UpdateDataQualityCustomInstanceCommand request, CancellationToken cancellationToken)
    {
        Result?                 result      = null;
        var                     transaction = await unitOfWork.BeginTransactionAsync(cancellationToken);
        try
        {
            // The instance is read before it is updated so that its RuleId is known for the rule
            // update below.
            var instance = await unitOfWork.DataQualityInstancesRepository.GetByIdAsync(request.DataQualityCustomInstanceUpdate.Id, cancellationToken);
            var countInstanceUpdate = await unitOfWork.DataQualityInstancesRepository.UpdateCustomAsync(request.DataQualityCustomInstanceUpdate, cancellationToken);
            // A count of zero means no instance row matched the id. The handler then returns
            // without committing.
            if (countInstanceUpdate == 0)
            {
                result = Result.Failure(DataQualityInstanceErrors.notFound);
                return result;
            }
            
            // The rule update runs in the same transaction as the instance update.
            var countRuleUpdate = await unitOfWork.DataQualityRulesRepository.UpdateCustomRuleAsync(instance.RuleId, request.DataQualityUpdateCustomRule, cancellationToken);
            if (countRuleUpdate == 0)
            {
                // Rolling back here undoes the instance update that already succeeded, so the
                // instance never changes without its rule.
                await transaction.RollbackAsync(cancellationToken);
                result = Result.Failure(DataQualityRuleErrors.notFound);
                return result;
            }
            
            await transaction.CommitAsync(cancellationToken);
            logger.LogCritical("User {Login} with id {UserId} updated a data quality custom instance with id {InstanceId}. Request: {@Request}", currentUserService.Login, currentUserService.Id, request.DataQualityCustomInstanceUpdate.Id, request);
            result = Result.Success();
        }
        catch (Exception e)
        {
            // Exceptions from the transaction, either repository or the commit all end up here.
            logger.LogError(e, "Failed to update custom data quality instance. Request: {@Request}", request);
            await transaction.RollbackAsync(cancellationToken);
            // The exception message is passed on as the error text, under the code
            // INTERNAL_SERVER_ERROR.
            result = Result.Failure(new ApplicationError("INTERNAL_SERVER_ERROR", e.Message));
        }
        finally
        {
            // This runs on every exit path, including the early returns inside the try block.
            if (transaction is not null) await transaction.DisposeAsync();
        }

        return result!;
    }
}
