/*
 * Command that sets custom field values on one column, identified by id, from the supplied field
 * collection.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Columns.Commands.PutColumnCustomFields;

public sealed record PutColumnCustomFieldsCommand(
    int ColumnId,
    CustomFieldCollection CustomFields)
    : ICommandRequest;
