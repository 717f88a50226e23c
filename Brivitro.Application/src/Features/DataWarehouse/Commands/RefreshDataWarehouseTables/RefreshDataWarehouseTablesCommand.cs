using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;

namespace Brivitro.Application.Features.DataWarehouse.Commands.RefreshDataWarehouseTables;

/// <summary>
/// This command carries no input and refreshes all warehouse tables.
/// </summary>
public sealed class RefreshDataWarehouseTablesCommand : ICommandRequest
{
}
