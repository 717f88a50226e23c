/*
 * Defines the request for one data source's data sets, carrying its ID and the
 * DataSetsQueryParameters handed on to the repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDataSets;

public record GetDataSourceSimpleDataSetsQuery(int Id, DataSetsQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<SimpleDataSetResponse>>;
