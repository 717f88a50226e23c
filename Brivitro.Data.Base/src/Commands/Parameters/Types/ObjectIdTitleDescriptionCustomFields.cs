/*
 * Adds a name-keyed custom field dictionary, using BaseWithCustomFields' value type, to
 * ObjectIdTypeTitleDescription.
 */
using System.Collections.Generic;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class ObjectIdTitleDescriptionCustomFields : ObjectIdTypeTitleDescription {
        public Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> CustomFields { get; set; }
    }
}
