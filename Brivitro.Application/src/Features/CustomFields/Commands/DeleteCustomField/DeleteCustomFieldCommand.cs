/*
 * Request to delete one custom field by integer id, returning no value.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.CustomFields.Commands.DeleteCustomField;

public record DeleteCustomFieldCommand(int CustomFieldId) : ICommandRequest;
