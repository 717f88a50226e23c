namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    // The value a classified column holds in a custom field.
    public class ClassifiedDataValue
    {
        public int CustomFieldId { get; set; }
        public string FieldValue { get; set; }
    }
}
