/*
 * Carries the id of the data source whose custom fields are stored and the fields to store for it.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.DataSources.Commands.PutDataSourceCustomFields;

public sealed record PutDataSourceCustomFieldsCommand(
    int DataSourceId,
    CustomFieldCollection CustomFields)
    : ICommandRequest;
