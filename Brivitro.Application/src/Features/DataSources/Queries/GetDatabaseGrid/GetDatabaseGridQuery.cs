/*
 * Defines a grid query holding optional column names and a Sieve model for filtering, sorting and
 * paging.
 */
using System.Collections.Generic;
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.DataSources.Queries.GetDatabaseGrid;

public record GetDatabaseGridQuery(List<string>? Columns, SieveModel SieveModel) : IQueryRequest<GetDatabaseGridQueryResponse>;
