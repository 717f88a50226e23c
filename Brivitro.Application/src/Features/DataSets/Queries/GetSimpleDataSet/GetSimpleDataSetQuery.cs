/*
 * Asks for one data set by Id, answered with a SimpleDataSetResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

namespace Brivitro.Application.Features.DataSets.Queries.GetSimpleDataSet;

public record GetSimpleDataSetQuery(int Id) : IQueryRequest<SimpleDataSetResponse>
{
}
