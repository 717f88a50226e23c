using Brivitro.Model.Enums;

namespace Brivitro.Model.Data.Catalogs
{
    /// <summary>
    /// Maps one attribute of an external catalog onto an Brivitro field or onto a custom field
    /// column, tagged with where the attribute comes from.
    /// </summary>
    public class CatalogAttributesModel
    {
        public string ExternalAttribute { get; set; }

        public string BrivitroField { get; set; }

        public CatalogAttributeOrigin.CatalogAttributeOriginEnum AttributeOrigin { get; set; }

        public string AttributeOriginForDisplay 
        {
            get
            {
                return CatalogAttributeOrigin.GetStringForDisplay(AttributeOrigin);
            }
        }

        public int? CustomFieldColumnIndex { get; set; }

        public CatalogAttributesModel()
        {

        }

        /// <summary>
        /// Only the external attribute name is required; origin defaults to Basic and the target
        /// field and custom column index stay null.
        /// </summary>
        public CatalogAttributesModel(string externalAttribute, CatalogAttributeOrigin.CatalogAttributeOriginEnum attributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Basic, string brivitroField = null, int? customFieldColumnIndex = default)
        {
            ExternalAttribute = externalAttribute;
            BrivitroField = brivitroField;
            AttributeOrigin = attributeOrigin;
            CustomFieldColumnIndex = customFieldColumnIndex;
        }
    }
}
