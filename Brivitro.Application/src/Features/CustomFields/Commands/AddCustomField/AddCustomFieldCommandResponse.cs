/*
 * Returns the id assigned to a newly added custom field.
 */
namespace Brivitro.Application.Features.CustomFields.Commands.AddCustomField;
public class AddCustomFieldCommandResponse
{
    public int CustomFieldId { get; init; }
}
