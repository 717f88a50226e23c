using System.Collections.Generic;

namespace Brivitro.Helpers.Consts
{
    public static class CustomFieldsConsts
    {
        /// <summary>
        /// Lower-case titles a custom field may not take: they are the names of the built-in attributes that
        /// the portal shows beside the custom fields of an object.
        /// </summary>
        public static readonly HashSet<string> forbiddenCustomFieldsNames = new HashSet<string>
        {
            "title", "name", "description", "schema", "type", "subtype", "source", "status", "id", "database",
            "data source", "owner", "created", "modified", "last updated",
        };
    }
}
