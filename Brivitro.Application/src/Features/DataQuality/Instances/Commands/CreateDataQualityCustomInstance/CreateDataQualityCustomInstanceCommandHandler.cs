/*
 * Creates a custom data quality rule and then an instance bound to it, both inside one
 * unit-of-work transaction. The rule must come first because the instance creation needs its id.
 * If either repository call returns id 0, a BrivitroInvalidValueException is thrown. The catch
 * block turns that, or any other exception, into an error log, a rollback and a failed Result
 * carrying the exception message. On success the transaction is committed, the acting user's login
 * and id are logged, and the new instance id is returned.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.SharedExceptions;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.Logging;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityCustomInstance;

internal sealed class CreateDataQualityCustomInstanceCommandHandler(
    IUnitOfWork unitOfWork,
    IBaseCurrentUserService currentUserService,
    ILogger<CreateDataQualityCustomInstanceCommandHandler> logger)
    : ICommandRequestHandler<CreateDataQualityCustomInstanceCommand, int>
{
    public async Task<Result<int>> Handle(
        CreateDataQualityCustomInstanceCommand request,
        CancellationToken cancellationToken)
    {
        // With await using, the transaction is disposed when the method exits, after either the
        // commit or the rollback below.
        await using var transaction = await unitOfWork.BeginTransactionAsync(cancellationToken);
        try
        {
            var ruleId = await CreateCustomRule(request, cancellationToken);

            // The rule id from the previous step links the new instance to its rule.
            var id = await CreateCustomInstance(request, cancellationToken, ruleId);

            await transaction.CommitAsync(cancellationToken);

            // Written only after the commit, so the entry refers to an instance that was
            // persisted.
            logger.LogCritical("User {Login} with id {UserId} created a new data quality custom instance with id {InstanceId}. Request: {@Request}",
                currentUserService.Login, currentUserService.Id, id, request);
            return Result.Success(id);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Failed to create custom data quality instance. Request: {@Request}", request);
            // Undoing the transaction also removes the rule when only the instance step failed, so
            // no rule is left without an instance.
            await transaction.RollbackAsync(cancellationToken);
            return Result<int>.Failure(new ApplicationError("INTERNAL_SERVER_ERROR", ex.Message));
        }
    }

    private async Task<int> CreateCustomInstance(
        CreateDataQualityCustomInstanceCommand request,
        CancellationToken cancellationToken,
        int ruleId)
    {
        var id = await unitOfWork.DataQualityInstancesRepository
            .CreateCustomAsync(ruleId, request.DataQualityCreateCustomInstance, cancellationToken);
        // A result of 0 means nothing was created; throwing sends the case to the catch in Handle,
        // which rolls back.
        return id == 0
            ? throw new BrivitroInvalidValueException("Data quality instance could not be created.")
            : id;
    }

    private async Task<int> CreateCustomRule(
        CreateDataQualityCustomInstanceCommand request,
        CancellationToken cancellationToken)
    {
        var ruleId = await unitOfWork.DataQualityRulesRepository
            .CreateCustomRuleAsync(request.DataQualityCreateCustomRule, cancellationToken);
        return ruleId == 0
            ? throw new BrivitroInvalidValueException("Custom data quality rule could not be created.")
            : ruleId;
    }
}
