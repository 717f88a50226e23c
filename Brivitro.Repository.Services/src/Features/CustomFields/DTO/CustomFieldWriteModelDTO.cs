/*
 * Pairs a custom field name with a string value, both settable.
 */
namespace Brivitro.Repository.Services.Features.CustomFields.DTO
{
    public class CustomFieldWriteModelDTO
    {
        public string FieldName { get; set; }
        public string Value { get; set; }
    }
}
