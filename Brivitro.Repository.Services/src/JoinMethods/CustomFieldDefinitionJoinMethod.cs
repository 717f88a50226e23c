/*
 * Maps one custom field definition entity to its DTO by passing it to a new definition builder,
 * with no join flags or checks.
 */
using Brivitro.Application.Features.CustomFields.Builders;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.JoinMethods;

public class CustomFieldDefinitionJoinMethod
{
    public CustomFieldDefinitionDTO JoinCustomFieldDefinition(CustomFields definition)
    {
        return new CustomFieldDefinitionDTOBuilder().Build(definition);
    }
}
