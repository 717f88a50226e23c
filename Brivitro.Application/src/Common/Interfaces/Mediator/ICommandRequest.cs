using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Common.Interfaces.Mediator;

/// <summary>
/// A write request sent through MediatR whose handler answers with a plain Result.
/// </summary>
public interface ICommandRequest : IRequest<Result>
{
}

/// <summary>
/// A write request sent through MediatR whose handler answers with a Result carrying a value.
/// </summary>
public interface ICommandRequest<T> : IRequest<Result<T>>
{
}
