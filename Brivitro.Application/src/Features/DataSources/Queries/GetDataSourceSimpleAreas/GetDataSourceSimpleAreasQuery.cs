/*
 * Defines the request for the areas of the data source with the given ID, answered as a collection
 * of simple areas.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleAreas;

public record GetDataSourceSimpleAreasQuery(int Id) : IQueryRequest<CollectionResponse<SimpleAreaResponse>>;
