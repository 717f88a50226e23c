/*
 * Command carrying an area id and the full collection of custom field values to store on that
 * area.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Areas.Commands.PutAreaCustomFields;

public sealed record PutAreaCustomFieldsCommand(int AreaId, CustomFieldCollection CustomFields) : ICommandRequest;
