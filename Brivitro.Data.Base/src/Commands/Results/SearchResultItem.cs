using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Results
{
    /// <summary>
    /// Item from search statement in repository
    /// </summary>
    public class SearchResultItem
    {
        /// <summary>
        /// Type of object found. Always has value.
        /// </summary>
        public string ObjectType { get; set; }
        /// <summary>
        /// Subtype of object found. Default value is empty string, NULL means there's no 
        /// subtype and is only possible for module.
        /// </summary>
        public string ObjectSubtype { get; set; }
        /// <summary>
        /// Object type of element that was found. Defaults to empty string, NULL is not 
        /// possible.
        /// </summary>
        public string ElementType { get; set; }
        /// <summary>
        /// Object subtype of element that was found. Default value is empty string, NULL 
        /// means there's no subtype and is only possible for module.
        /// </summary>
        public string ElementSubtype { get; set; }
        /// <summary>
        /// Result object source (automatic/user-defined).
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// Result object source (automatic/user-defined).
        /// </summary>
        public string ObjectSource { get; set; }
        /// <summary>
        /// Status of found object. Possible statuses:<br />
        /// 'scanned' == found in database<br />
        /// 'manual' == manually added<br />
        /// 'deleted' == found object is marked as missing from database<br />
        /// </summary>
        public string ObjectStatus { get; set; }
        /// <summary>
        /// Foreign key type of result object.
        /// </summary>
        public string FkType { get; private set; }
        /// <summary>
        /// Primary key flag of result object.
        /// </summary>
        public string IsPrimaryKey { get; private set; }
        /// <summary>
        /// Status of result object.
        /// </summary>
        public string Status { get; private set; }
        /// <summary>
        /// ID of documentation the object belongs to.
        /// </summary>
        public int DocumentationId { get; set; }
        /// <summary>
        /// Name of documentation the result object belongs to.
        /// </summary>
        public string DocumentationName { get; set; }
        /// <summary>
        /// Title of documentation the object belongs to.
        /// </summary>
        public string DocumentationTitle { get; set; }
        /// <summary>
        /// Informs whether documentation uses schemas. This is only applicable in table 
        /// documentations but for consistence with other data we're adding it for every  
        /// result item.
        /// </summary>
        public bool UseSchemas { get; set; }
        /// <summary>
        /// ID of module the object belongs to. Relevant only if documentation uses 
        /// modules/folders.
        /// </summary>
        public int? ModuleId { get; set; }
        /// <summary>
        /// Title of module the object belongs to. Relevant only if documentation uses 
        /// modules/folders.
        /// </summary>
        public string ModuleTitle { get; set; }
        /// <summary>
        /// ID of object found.
        /// </summary>
        public int? ObjectId { get; set; }
        /// <summary>
        /// Schema name of the object found. Schema is used only for tables. For rest of 
        /// objects it returns empty string.
        /// </summary>
        public string ObjectSchema { get; set; }
        /// <summary>
        /// Name of the object that contains found element. Name is used only for tables. For 
        /// rest of objects it returns empty string.
        /// </summary>
        public string ObjectName { get; set; }
        /// <summary>
        /// Title of the object that contains found element.
        /// </summary>
        public string ObjectTitle { get; set; }
        /// <summary>
        /// ID of element found.
        /// </summary>
        public int? ElementId { get; set; }
        /// <summary>
        /// Name of element found.
        /// </summary>
        public string ElementName { get; set; }
        /// <summary>
        /// Title of element found.
        /// </summary>
        public string ElementTitle { get; set; }
        /// <summary>
        /// Information about found text in element's name.
        /// </summary>
        public FoundItem FoundInName { get; set; }
        /// <summary>
        /// Information about found text in element's title.
        /// </summary>
        public FoundItem FoundInTitle { get; set; }
        /// <summary>
        /// Information about found text in element's description.
        /// </summary>
        public FoundItem FoundInDescription { get; set; }
        /// <summary>
        /// Information about found text in element's definition.
        /// </summary>
        public FoundItem FoundInDefinition { get; set; }
        /// <summary>
        /// Information about found text in element's custom field.
        /// </summary>
        public List<FoundCustomFieldItem> FoundInCustomFields { get; set; }
        /// <summary>
        /// Information about found text in element's specific custom field.
        /// </summary>
        public List<FoundCustomFieldItem> FoundInSpecificCustomFields { get; set; }
        /// <summary>
        /// Was there any field (element name/title/description/definition or custom field) 
        /// where all words were found? It is true for marking green rows on results.
        /// </summary>
        public bool IsAllFoundInAnyField
        {
            get
            {
                // Any null Found* property or custom field list throws here; GetItems always fills
                // all six, so build items through it or set every one before reading this.
                return FoundInName.AreAllWordsFound ||
                    FoundInTitle.AreAllWordsFound ||
                    FoundInDescription.AreAllWordsFound ||
                    FoundInDefinition.AreAllWordsFound ||
                    FoundInCustomFields.Any(x => x.AreAllWordsFound) ||
                    FoundInSpecificCustomFields.Any(x => x.AreAllWordsFound);
            }
        }
        /// <summary>
        /// Is there any field (element name/title/description/definition) where all words 
        /// were found and all specific custom fields where all words were found are true? It 
        /// is false for marking orange rows on results.
        /// </summary>
        public bool IsAllFoundInAnyFieldAndAllSpecificCustomField
        {
            get
            {
                // Any() is false on an empty list but All() is true, so with no specific custom
                // fields only the general fields decide the result, as in a general search.
                return (FoundInName.AreAllWordsFound ||
                    FoundInTitle.AreAllWordsFound ||
                    FoundInDescription.AreAllWordsFound ||
                    FoundInDefinition.AreAllWordsFound ||
                    FoundInCustomFields.Any(x => x.AreAllWordsFound)) &&
                    FoundInSpecificCustomFields.All(x => x.AreAllWordsFound);
            }
        }

        #region Public Methods

        //I have no idea if this method is needed in such a fancy way but it's not 
        //optimized for performance in any case so unless there's some usage 
        //where it has to be changed now it will stay that way.
        /// <summary>
        /// This method gets table from get_search.txt query and converts it to SearchResultItem 
        /// list.
        /// </summary>
        /// <param name="data">Data table containing results of get_search.txt query</param>
        /// <param name="customFields">Custom fields to search inside</param>
        /// <param name="getCustomFieldResultName">Function to get custom field value when it 
        /// was found</param>
        /// <returns>List of search results</returns>
        public static List<SearchResultItem> GetItems(DataTable data, List<CustomFieldSearchItem> customFields, Func<string, string> getCustomFieldResultName, bool isGeneralSearch)
        {
            // One item per row in row order; an empty table gives an empty list, never null.
            List<SearchResultItem> items = new List<SearchResultItem>();
            foreach (DataRow row in data.Rows)
            {
                // Convert.ToString turns a DBNull column into an empty string, so the string
                // properties are never null here even where the query returns NULL.
                var item = new SearchResultItem()
                {
                    ObjectType = Convert.ToString(row["type"]),
                    ObjectSubtype = Convert.ToString(row["subtype"]),
                    ElementType = Convert.ToString(row["element_type"]),
                    ElementSubtype = Convert.ToString(row["element_subtype"]),
                    Source = Convert.ToString(row["source"]),
                    ObjectSource = Convert.ToString(row["object_source"]),
                    FkType = Convert.ToString(row["fk_type"]),
                    IsPrimaryKey = Convert.ToString(row["is_primary"]),
                    Status = Convert.ToString(row["status"]),
                    ObjectStatus = Convert.ToString(row["object_status"]),
                    DocumentationId = Convert.ToInt32(row["documentation_id"]),
                    DocumentationName = Convert.ToString(row["documentation_name"]),
                    DocumentationTitle = Convert.ToString(row["documentation_title"]),
                    UseSchemas = true,
                    ModuleId = (row["module_id"] is DBNull ? (int?)null : (int?)row["module_id"]),
                    ModuleTitle = Convert.ToString(row["module_title"]),
                    ObjectId = (row["object_id"] is DBNull ? (int?)null : (int?)row["object_id"]),
                    ObjectSchema = Convert.ToString(row["object_schema"]),
                    ObjectName = Convert.ToString(row["object_name"]),
                    ObjectTitle = Convert.ToString(row["object_title"]),
                    ElementId = (row["element_id"] is DBNull ? (int?)null : (int?)row["element_id"]),
                    ElementName = Convert.ToString(row["element_name"]),
                    ElementTitle = Convert.ToString(row["element_title"]),
                    FoundInName = new FoundItem(Convert.ToBoolean(row["found_in_name"])),
                    FoundInTitle = new FoundItem(Convert.ToBoolean(row["found_in_title"])),
                    FoundInDescription = new FoundItem(Convert.ToBoolean(row["found_in_description"])),
                    FoundInDefinition = new FoundItem(Convert.ToBoolean(row["found_in_definition"])),
                };
                // General search puts custom field hits in FoundInCustomFields; otherwise they go
                // to FoundInSpecificCustomFields, where
                // IsAllFoundInAnyFieldAndAllSpecificCustomField needs every one to match.
                if (isGeneralSearch)
                {
                    item.FoundInCustomFields = GetCustomFieldsResults(row, customFields?.Select(x => x.CustomField), getCustomFieldResultName);
                    // The unused list is set empty, not null, so the Any and All checks in the
                    // properties never hit a null list.
                    item.FoundInSpecificCustomFields = new List<FoundCustomFieldItem>();
                }
                else
                {
                    item.FoundInSpecificCustomFields = GetCustomFieldsResults(row, customFields?.Select(x => x.CustomField), getCustomFieldResultName);
                    item.FoundInCustomFields = new List<FoundCustomFieldItem>();
                }
                items.Add(item);
            }
            return items;
        }

        public class FoundItem
        {
            public bool IsFound { get; set; }
            public bool AreAllWordsFound { get; set; }
            /// <summary>
            /// AreAllWordsFound stays false unless a caller sets it; this constructor only records
            /// IsFound.
            /// </summary>
            public FoundItem(bool isFound)
            {
                IsFound = isFound;
            }
        }

        public class FoundCustomFieldItem : FoundItem
        {
            public string FieldName { get; set; }
            public FoundCustomFieldItem(string fieldName, bool isFound) : base(isFound)
            {
                FieldName = fieldName;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// A null custom field sequence gives an empty list. Each field name is mapped through
        /// getCustomFieldResultName to the column holding its found flag; a missing column throws,
        /// and a DBNull value throws in Convert.ToBoolean.
        /// </summary>
        private static List<FoundCustomFieldItem> GetCustomFieldsResults(DataRow data, IEnumerable<string> customFields, Func<string, string> getCustomFieldResultName)
        {
            List<FoundCustomFieldItem> customfields = new List<FoundCustomFieldItem>();
            if (customFields != null)
                foreach (var customField in customFields)
                    customfields.Add(new FoundCustomFieldItem(customField, Convert.ToBoolean(data[getCustomFieldResultName(customField)])));
            return customfields;
        }
        #endregion
    }
}
