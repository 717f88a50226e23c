/*
 * Response that returns the saved custom field mapped to its definition model.
 */
using Brivitro.Persistence.Features.CustomFields.Models;

namespace Brivitro.Application.Features.CustomFields.Commands.UpdateCustomField
{
    public record UpdateCustomFieldCommandResponse(CustomFieldDefinitionResponse UpdatedCustomField);
}
