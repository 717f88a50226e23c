/*
 * Request record carrying a single data source id, sent through the mediator to get a collection
 * of simple domain responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDomains;

public record GetDataSourceSimpleDomainsQuery(int Id) : IQueryRequest<CollectionResponse<SimpleDomainResponse>>;
