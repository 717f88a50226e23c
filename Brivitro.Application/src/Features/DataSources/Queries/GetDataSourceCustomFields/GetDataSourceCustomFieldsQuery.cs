/*
 * Defines the request carrying the ID of the data source whose custom fields are asked for,
 * answered with a CustomFieldCollection.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceCustomFields;

public sealed record GetDataSourceCustomFieldsQuery(int DataSourceId) : IQueryRequest<CustomFieldCollection>;
