/*
 * Stores a command set passed in through SetCommands, turns a boolean flag into a status string,
 * and copies a row's custom field data into a destination as a dictionary keyed by field name.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Commands;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using System.Linq;

namespace Brivitro.DataProcessing.MetadataServer
{
    public abstract class BaseCommonDBSupport
    {
        /// <summary>
        /// Null until SetCommands runs.
        /// </summary>
        protected CommandsSetBase commands;

        public void SetCommands(CommandsSetBase commands)
        {
            this.commands = commands;
        }

        protected string GetNotStatusValue(bool notDeletedOnly)
        {
            // True gives "D", false gives null.
            return notDeletedOnly ? "D" : null;
        }

        protected void SetCustomFields(BaseWithCustomFields destination, BaseRow row)
        {
            // Passes null when the row lacks custom field data, skips entries without a
            // CustomField, and ToDictionary throws on duplicate FieldName values.
            destination.SetCustomFields(row.CustomFields?.CustomFieldsData?.Where((x) => x?.CustomField != null)?.ToDictionary(
                    (x) => x.CustomField.FieldName,
                    (x) => x.CustomField.GetCustomFieldWithValue(x.FieldValue)));
        }

        protected void SetCustomFields(BaseWithCustomFieldsForSynchronization destination, BaseRow row)
        {
            // Same mapping as above, for the synchronization destination type.
            destination.SetCustomFields(row.CustomFields?.CustomFieldsData?.Where((x) => x?.CustomField != null)?.ToDictionary(
                    (x) => x.CustomField.FieldName,
                    (x) => x.CustomField.GetCustomFieldWithValue(x.FieldValue)));
        }
    }
}
