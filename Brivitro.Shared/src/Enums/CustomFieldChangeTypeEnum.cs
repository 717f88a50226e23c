/*
 * Holds a single enum that names four kinds of change to a custom field definition, with no
 * conversion code.
 */
namespace Brivitro.Shared.Enums
{
    public class CustomFieldChangeTypeEnum
    {
        public enum GeneralTypeChangeEnum
        {
            None,
            NormalToOpenSingleValueDefinition,
            NormalToOpenMultipleValuesDefinition,
            OpenDefinitonToNormal
        }
    }
}
