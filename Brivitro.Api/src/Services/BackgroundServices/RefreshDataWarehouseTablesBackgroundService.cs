/*
 * Once the database is connected, this sends a RefreshDataWarehouseTablesCommand through MediatR
 * every UpdatingIntervalInSeconds, with a minimum of 60 seconds. The mediator is resolved once
 * from a scope that lives until the loop ends. Errors and database-busy pauses are handled by the
 * base loop.
 */
using Brivitro.Api.Services.BackgroundServices.Commons;
using Brivitro.Application.Common.Extensions;
using Brivitro.Application.Features.DataWarehouse.Commands.RefreshDataWarehouseTables;
using Brivitro.Persistence.Features.DataWarehouse.Configurations;
using Brivitro.UserContext.Features.RepositoryConnection;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Brivitro.Api.Services.BackgroundServices;

public class RefreshDataWarehouseTablesBackgroundService : BaseBackgroundService
{
    private readonly IServiceProvider serviceProvider;

    public RefreshDataWarehouseTablesBackgroundService(
		IOptionsMonitor<DefaultConnection> connectionTrigger,
		IOptions<DataWarehouseConfiguration> dataWarehouseConfigurationOptions,
		IServiceProvider serviceProvider,
		ILogger<BaseBackgroundService> logger) : base(connectionTrigger, logger)
    {
        // Options are read once here, so later configuration changes do not change the interval.
        timeInterval = dataWarehouseConfigurationOptions.Value.UpdatingIntervalInSeconds;
        this.serviceProvider = serviceProvider;
    }

    protected override async Task ExecuteAsyncWhenDbConnected(CancellationToken stoppingToken)
    {
        using var scope = serviceProvider.CreateScope();

        var mediator = scope.GetServiceFromScope<IMediator>();

        await LoopAsyncInterval(stoppingToken, async () =>
        {
            await ExecuteCommand(mediator, stoppingToken);
        });
    }

    private static async Task ExecuteCommand(IMediator mediator, CancellationToken cancellationToken)
    {
        // The stopping token is passed on, so a shutdown can cancel a refresh that is in progress.
        await mediator.Send(new RefreshDataWarehouseTablesCommand(), cancellationToken);
    }
}
