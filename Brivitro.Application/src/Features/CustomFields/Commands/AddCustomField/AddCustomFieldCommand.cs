using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using MediatR;

namespace Brivitro.Application.Features.CustomFields.Commands.AddCustomField;

/// <summary>
/// On success the response carries the id of the new custom field.
/// </summary>
public record AddCustomFieldCommand(CustomFieldCommandModel CustomField) : ICommandRequest<AddCustomFieldCommandResponse>;
// AddCustomFieldCommandResponse stands in AddCustomFieldCommandResponse.cs, whose CustomFieldId the handler sets.
