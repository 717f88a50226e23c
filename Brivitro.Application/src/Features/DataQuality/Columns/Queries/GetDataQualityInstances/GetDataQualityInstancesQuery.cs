/*
 * Carries Sieve's inherited paging, sorting and filtering options as a query request that returns
 * a collection of DataQualityColumnInstance items, and adds no members of its own.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstances;

public sealed class GetDataQualityInstancesQuery
    : SieveModel, IQueryRequest<CollectionResponse<DataQualityColumnInstance>>
{
}
