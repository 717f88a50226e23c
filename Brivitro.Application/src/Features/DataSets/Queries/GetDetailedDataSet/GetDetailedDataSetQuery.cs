/*
 * Asks for a single data set's detailed response by id; the handler answers not-found when nothing
 * matches.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Mediator.Query;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

namespace Brivitro.Application.Features.DataSets.Queries.GetDetailedDataSet;

public record GetDetailedDataSetQuery(int Id) : IQueryRequest<DetailedDataSetResponse>;
