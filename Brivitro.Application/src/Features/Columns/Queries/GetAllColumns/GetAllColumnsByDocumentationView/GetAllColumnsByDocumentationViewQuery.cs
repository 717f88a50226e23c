/*
 * Request for listing columns. It inherits Sieve's filter, sort and paging fields, adds none of
 * its own, and is answered with a collection of column responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.Columns.Queries.GetAllColumns.GetAllColumnsByDocumentationView;

public sealed class GetAllColumnsByDocumentationViewQuery : SieveModel, IQueryRequest<CollectionResponse<GetAllColumnsResponse>>
{
}
