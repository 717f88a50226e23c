using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Common.Interfaces.Mediator;

/// <summary>
/// Handles a command request that answers with a plain Result.
/// </summary>
public interface ICommandRequestHandler<in TCommand> : IRequestHandler<TCommand, Result>
    where TCommand : IRequest<Result>
{
}

/// <summary>
/// Handles a command request that answers with a Result carrying a value.
/// </summary>
public interface ICommandRequestHandler<in TCommand, T> : IRequestHandler<TCommand, Result<T>>
    where TCommand : IRequest<Result<T>>
{
}
