using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

namespace Brivitro.Application.Features.Columns.Queries.GetSimpleColumn;
/// <summary>
/// Asks for the column with the given id, answered as a simple column response.
/// </summary>
public record GetSimpleColumnQuery(int Id) : IQueryRequest<SimpleColumnResponse>;
