/*
 * Query requesting a single data source by id, answered with a SimpleDataSourceResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSource;

public record GetSimpleDataSourceQuery(int Id) : IQueryRequest<SimpleDataSourceResponse>;
