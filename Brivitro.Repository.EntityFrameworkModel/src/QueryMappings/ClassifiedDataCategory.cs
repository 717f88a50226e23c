namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    // A classification category linked to a classified column: the category (a custom field
    // definition) and the custom field it belongs to.
    public class ClassifiedDataCategory
    {
        public int CustomFieldCategoryId { get; set; }
        public int CustomFieldId { get; set; }
    }
}
