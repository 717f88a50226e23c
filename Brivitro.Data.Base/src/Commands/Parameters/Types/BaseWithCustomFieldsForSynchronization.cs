/*
 * Adds a string-keyed dictionary of custom fields with values to the id, name and schema base that
 * synchronization objects share.
 */
using System.Collections.Generic;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class BaseWithCustomFieldsForSynchronization : ObjectNameSchemaId
{
    public Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> CustomFields { get; protected set; }

    /// <summary>
    /// Stores the given dictionary reference as is, so later changes the caller makes to it show
    /// through CustomFields.
    /// </summary>
    public void SetCustomFields(Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> values)
    {
        CustomFields = values;
    }
}
