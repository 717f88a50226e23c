namespace Brivitro.Model.Data.Catalogs
{
    /// <summary>
    /// Where a catalog attribute comes from: a basic (built-in) field or a custom field.
    /// </summary>
    public static class CatalogAttributeOrigin
    {
        public enum CatalogAttributeOriginEnum
        {
            Basic,
            CustomField
        }

        public static string GetStringForDisplay(CatalogAttributeOriginEnum origin)
        {
            switch (origin)
            {
                case CatalogAttributeOriginEnum.CustomField:
                    return "Custom field";
                default:
                    return "Basic";
            }
        }
    }
}
