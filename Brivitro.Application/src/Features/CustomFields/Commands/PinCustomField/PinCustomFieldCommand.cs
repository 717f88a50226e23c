/*
 * Request to set or clear the pinned flag on one custom field.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.CustomFields.Commands.PinCustomField;

public record PinCustomFieldCommand(int CustomFieldId, bool Pinned):ICommandRequest;
