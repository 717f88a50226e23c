/*
 * A request with no data that asks for the warehouse refresh interval in seconds.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;

namespace Brivitro.Application.Features.DataWarehouse.Queries.GetRefreshWarehouseIntervalInSeconds;

public sealed class GetRefreshWarehouseIntervalInSecondsQuery : IQueryRequest<int>
{
 }
