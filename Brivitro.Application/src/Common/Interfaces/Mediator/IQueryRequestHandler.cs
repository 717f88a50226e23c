using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Common.Interfaces.Mediator;

/// <summary>
/// Handles a query request and answers with a Result carrying the value.
/// </summary>
public interface IQueryRequestHandler<in TQuery, T> : IRequestHandler<TQuery, Result<T>>
    where TQuery : IRequest<Result<T>>
{
}
