/*
 * Query requesting a collection of simple data source responses, with filtering and paging options
 * carried in DataSourceQueryParameters.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.DataSources;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSources;

public record GetSimpleDataSourcesQuery(DataSourceQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<SimpleDataSourceResponse>>;
