/*
 * Runs the warehouse table refresh through the system event execution service under EVENT_NAME,
 * and turns any exception from the repository update into a failed Result.
 */
using Brivitro.Application.Common.Errors;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.SystemEvents.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataWarehouse.Commands.RefreshDataWarehouseTables;
internal sealed class RefreshDataWarehouseTablesCommandHandler : ICommandRequestHandler<RefreshDataWarehouseTablesCommand>
{
    private const string EVENT_NAME = "Refreshing data warehouse tables";

    private readonly IUnitOfWork _unitOfWork;
    private readonly ISystemEventExecutionService _systemEventExecutionService;

    public RefreshDataWarehouseTablesCommandHandler(IUnitOfWork unitOfWork, ISystemEventExecutionService systemEventExecutionService)
    {
        _unitOfWork = unitOfWork;
        _systemEventExecutionService = systemEventExecutionService;
    }

    public async Task<Result> Handle(RefreshDataWarehouseTablesCommand request, CancellationToken cancellationToken)
    {
        // The refresh uses the token that the execution service passes to the lambda, not the
        // handler's own cancellationToken directly.
        return await _systemEventExecutionService.Execute(async (token) =>
        {
            return await ExecuteRefreshingData(token);
        }, EVENT_NAME, cancellationToken);
    }

    private async Task<Result> ExecuteRefreshingData(CancellationToken cancellationToken)
    {
        try
        {
            await _unitOfWork.DataWarehouseRepository.UpdateTables(cancellationToken);
        }
        catch (Exception ex)
        {
            // Every exception, including OperationCanceledException, becomes a failure that
            // carries EVENT_NAME and the exception message, so cancellation is reported as a
            // failed Result rather than rethrown.
            return Result.Failure(new ApplicationError(EVENT_NAME, ex.Message));
        }

        return Result.Success();
    }
}
