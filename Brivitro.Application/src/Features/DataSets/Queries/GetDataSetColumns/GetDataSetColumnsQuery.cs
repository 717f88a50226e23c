using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetColumns;

/// <summary>
/// Represents a query to retrieve columns for a specific data set.
/// </summary>
public record GetDataSetColumnsQuery(int Id, ColumnsQueryParameters ColumnsQueryParameters) :
    IQueryRequest<CollectionResponse<SimpleColumnResponse>>;
