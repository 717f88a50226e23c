/*
 * Cuts a dotted path to its first segment, so "field3.Name" becomes "field3". Strings with no dot,
 * or a leading dot, come back unchanged.
 */
namespace Brivitro.Model.Data.Common.CustomFieldsBase
{
    public static class NestedProperty
    {
        public static string GetFieldName(string propertyName)
        {
            var firstDotIndex = propertyName.IndexOf('.');
            if (firstDotIndex <= 0) return propertyName;
            return propertyName.Remove(firstDotIndex);
        }
    }
}
