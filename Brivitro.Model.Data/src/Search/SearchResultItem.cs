/*
 * Turns the rows of a search query's DataTable into SearchResultItem objects, one per row in table
 * order. GetItems reads fixed columns for the object, element and documentation. It then calls
 * GetCustomFieldsResults to read one match column per requested custom field, filing those matches
 * as optional or required according to isGeneralSearch. The FoundItem flags set here carry only
 * IsFound. IsAllFoundInAnyFieldAndAllSpecificCustomField reads AreAllWordsFound, which stays false
 * until assigned, so that property returns false for a freshly built item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Model.Data.Search
{
    public class SearchResultItem
    {
        public string ObjectType { get; set; }
        public int? ObjectTypeId { get; set; }
        public string ObjectSubtype { get; set; }
        /// <summary>
        /// Null for a DBNull object_id; otherwise GetItems unboxes the value straight to int, so
        /// the column must hold a 32-bit integer or the cast throws.
        /// </summary>
        public int? ObjectId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public string ElementType { get; set; }
        public string ElementSubtype { get; set; }
        /// <summary>
        /// Read the same way as ObjectId: DBNull gives null and any value that is not a boxed Int32
        /// makes the cast throw.
        /// </summary>
        public int? ElementId { get; set; }
        public string ElementName { get; set; }
        public string ElementTitle { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// FkType, IsPrimaryKey and Status, like DocumentationType and DocumentationClass, have
        /// private setters, so within this class only GetItems fills them, as raw strings from the
        /// row.
        /// </summary>
        public string FkType { get; private set; }
        public string IsPrimaryKey { get; private set; }
        public string Status { get; private set; }
        public int DocumentationId { get; set; }
        public int? ModuleId { get; set; }
        public string DocumentationName { get; set; }
        public string DocumentationType { get; private set; }
        public string DocumentationClass { get; private set; }
        public string DocumentationTitle { get; set; }
        public bool? DocumentationShowSchema { get; set; }
        public bool? DocumentationShowSchemaOverride { get; set; }
        /// <summary>
        /// An override of true or false wins; with no override, a null schema setting counts as
        /// false.
        /// </summary>
        public bool DocumentationShowSchemaEffective =>
            DocumentationShowSchemaOverride == true
                ? true
                : DocumentationShowSchemaOverride == false
                ? false
                : DocumentationShowSchema == true;
        /// <summary>
        /// Example: override null with schema true gives true; override false with schema true
        /// gives false; both null gives false.
        /// </summary>
        public bool ShowSchema => DocumentationShowSchemaEffective;
        public FoundItem FoundInName { get; set; }
        public FoundItem FoundInTitle { get; set; }
        public FoundItem FoundInDescription { get; set; }
        public FoundItem FoundInDefinition { get; set; }
        /// <summary>
        /// GetItems always fills exactly one of these two lists from the row and sets the other to
        /// an empty list.
        /// </summary>
        public List<FoundCustomFieldItem> FoundInCustomFields { get; set; }
        public List<FoundCustomFieldItem> FoundInSpecificCustomFields { get; set; }

        /// <summary>
        /// True only when at least one general field contains every search word and every specific
        /// custom field does too; with no specific fields, the first condition alone decides.
        /// </summary>
        public bool IsAllFoundInAnyFieldAndAllSpecificCustomField
        {
            get
            {
                // Throws if any FoundIn member is null; items built by GetItems always set all of
                // them.
                if (FoundInName.AreAllWordsFound
                    || FoundInTitle.AreAllWordsFound
                    || FoundInDescription.AreAllWordsFound
                    || FoundInDefinition.AreAllWordsFound
                    || FoundInCustomFields.Any(x => x.AreAllWordsFound))
                {
                    // All is true on an empty list, so a general search, which leaves this list
                    // empty, is decided by the check above. Otherwise, with two specific fields of
                    // which one lacks a word, the result is false even if the name matched every
                    // word.
                    return FoundInSpecificCustomFields.All(x => x.AreAllWordsFound);
                }
                return false;
            }
        }

        /// <summary>
        /// Match flags for one searched field; the constructor sets only IsFound, leaving
        /// AreAllWordsFound and OrTypeFound false.
        /// </summary>
        public class FoundItem
        {
            public bool IsFound { get; set; }
            public bool AreAllWordsFound { get; set; }
            public bool OrTypeFound { get; set; }

            public FoundItem(bool isFound)
            {
                IsFound = isFound;
            }
        }

        /// <summary>
        /// Adds the name of the custom field the flag belongs to, as passed in from
        /// CustomFieldSearchItem.CustomField.
        /// </summary>
        public class FoundCustomFieldItem : FoundItem
        {
            public string FieldName { get; set; }

            public FoundCustomFieldItem(string fieldName, bool isFound) : base(isFound)
            {
                FieldName = fieldName;
            }
        }

        /// <summary>
        /// getCustomFieldResultName maps each custom field name to the column holding its match
        /// flag; a null customFields gives empty custom-field lists, and an empty table gives an
        /// empty result list.
        /// </summary>
        public static List<SearchResultItem> GetItems(DataTable data, List<CustomFieldSearchItem> customFields, Func<string, string> getCustomFieldResultName, bool isGeneralSearch)
        {
            List<SearchResultItem> results = new List<SearchResultItem>();
            // Every column named in the initializer must exist in the table; a missing one makes
            // the row indexer throw.
            foreach (DataRow row in data.Rows)
            {
                // Convert.ToInt32 on a DBNull type_id or documentation_id throws, and the
                // found_in_* flags turn DBNull into false.
                var item = new SearchResultItem()
                {
                    ObjectType = Convert.ToString(row["type"]),
                    ObjectTypeId = Convert.ToInt32(row["type_id"]),
                    ObjectSubtype = Convert.ToString(row["subtype"]),
                    ElementType = Convert.ToString(row["element_type"]),
                    ElementSubtype = Convert.ToString(row["element_subtype"]),
                    Source = Convert.ToString(row["source"]),
                    ObjectSource = Convert.ToString(row["object_source"]),
                    FkType = Convert.ToString(row["fk_type"]),
                    IsPrimaryKey = Convert.ToString(row["is_primary"]),
                    Status = Convert.ToString(row["status"]),
                    ObjectStatus = Convert.ToString(row["object_status"]),
                    DocumentationType = Convert.ToString(row["documentation_type"]),
                    DocumentationClass = Convert.ToString(row["documentation_class"]),
                    DocumentationId = Convert.ToInt32(row["documentation_id"]),
                    DocumentationName = Convert.ToString(row["documentation_name"]),
                    DocumentationTitle = Convert.ToString(row["documentation_title"]),
                    DocumentationShowSchema = row["documentation_show_schema"] is DBNull ? null : Convert.ToBoolean(row["documentation_show_schema"]),
                    DocumentationShowSchemaOverride = row["documentation_show_schema_override"] is DBNull ? null : Convert.ToBoolean(row["documentation_show_schema_override"]),
                    ObjectId = row["object_id"] is DBNull ? null : (int?)row["object_id"],
                    ObjectSchema = Convert.ToString(row["object_schema"]),
                    ObjectName = Convert.ToString(row["object_name"]),
                    ObjectTitle = Convert.ToString(row["object_title"]),
                    ElementId = row["element_id"] is DBNull ? null : (int?)row["element_id"],
                    ElementName = Convert.ToString(row["element_name"]),
                    ElementTitle = Convert.ToString(row["element_title"]),
                    FoundInName = new FoundItem(Convert.ToBoolean(row["found_in_name"])),
                    FoundInTitle = new FoundItem(Convert.ToBoolean(row["found_in_title"])),
                    FoundInDescription = new FoundItem(Convert.ToBoolean(row["found_in_description"])),
                    FoundInDefinition = new FoundItem(Convert.ToBoolean(row["found_in_definition"]))
                };
                // A general search files custom-field matches as optional alternatives, while any
                // other search files them as fields that must all match; the other list is left
                // empty, never null.
                if (isGeneralSearch)
                {
                    // Only the field names are passed on; each item's field type and search words
                    // play no part here.
                    item.FoundInCustomFields = GetCustomFieldsResults(row, customFields?.Select(x => x.CustomField), getCustomFieldResultName);
                    item.FoundInSpecificCustomFields = new List<FoundCustomFieldItem>();
                }
                else
                {
                    item.FoundInSpecificCustomFields = GetCustomFieldsResults(row, customFields?.Select(x => x.CustomField), getCustomFieldResultName);
                    item.FoundInCustomFields = new List<FoundCustomFieldItem>();
                }

                results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Each custom field's match flag comes from the column named by getCustomFieldResultName;
        /// a missing column throws, and a null customFields gives an empty list.
        /// </summary>
        private static List<FoundCustomFieldItem> GetCustomFieldsResults(DataRow data, IEnumerable<string> customFields, Func<string, string> getCustomFieldResultName)
        {
            var results = new List<FoundCustomFieldItem>();
            if (customFields != null)
            {
                foreach (var name in customFields)
                {
                    // One entry per name in input order, duplicates included; Convert.ToBoolean
                    // accepts a bool, a numeric flag where nonzero is true, or the text True or
                    // False.
                    results.Add(new FoundCustomFieldItem(name, Convert.ToBoolean(data[getCustomFieldResultName.Invoke(name)])));
                }
            }

            return results;
        }
    }
}
