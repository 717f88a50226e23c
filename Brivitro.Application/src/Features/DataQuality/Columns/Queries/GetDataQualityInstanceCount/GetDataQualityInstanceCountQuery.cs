/*
 * Declares the request for counting data-quality instances, carrying Sieve filtering, sorting and
 * paging fields, with an integer result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstanceCount;

public sealed class GetDataQualityInstanceCountQuery : SieveModel, IQueryRequest<int>;
