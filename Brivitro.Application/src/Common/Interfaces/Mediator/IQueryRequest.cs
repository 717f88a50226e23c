using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Common.Interfaces.Mediator;

/// <summary>
/// A read request sent through MediatR; its handler answers with a Result carrying the value.
/// </summary>
public interface IQueryRequest<T> : IRequest<Result<T>>
{
}
