/*
 * Reads the configured warehouse updating interval from options and returns it in seconds, with a
 * floor of 60.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataWarehouse.Configurations;
using MediatR;
using Microsoft.Extensions.Options;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataWarehouse.Queries.GetRefreshWarehouseIntervalInSeconds;

internal sealed class GetRefreshWarehouseIntervalInSecondsQueryHandler : IQueryRequestHandler<GetRefreshWarehouseIntervalInSecondsQuery, int>
{
    private readonly IOptions<DataWarehouseConfiguration> _configuration;

    public GetRefreshWarehouseIntervalInSecondsQueryHandler(IOptions<DataWarehouseConfiguration> options)
    {
        _configuration = options;
    }

    /// <summary>
    /// Each access goes through the options wrapper's Value rather than a copy stored at
    /// construction.
    /// </summary>
    private DataWarehouseConfiguration DataWarehouseConfiguration => _configuration.Value;

    public Task<Result<int>> Handle(GetRefreshWarehouseIntervalInSecondsQuery request, CancellationToken cancellationToken)
    {
        // A value must exceed 60 to be returned as configured: 90 returns 90, while 60, 30, zero
        // or a negative value all return 60.
        if (DataWarehouseConfiguration.UpdatingIntervalInSeconds > 60)
        {
            return Task.FromResult<Result<int>>(DataWarehouseConfiguration.UpdatingIntervalInSeconds);
        }

        return Task.FromResult<Result<int>>(60);
    }
}
