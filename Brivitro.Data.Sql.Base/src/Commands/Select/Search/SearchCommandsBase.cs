/*
 * Runs a multi-word search over documentation objects and merges the hits per element. Search
 * expands the requested object types into their element types. It calls WordInAll once for each
 * distinct word across all fields, then once for each word of each specific custom field with only
 * that field included. SearchResultItem.GetItems turns each returned DataTable into result items,
 * and the items are grouped by object and element identity. Each group is marked with the fields
 * in which every word was found and filtered on that outcome. Derived classes supply the
 * dialect-specific custom field SQL fragments and, optionally, escaping of search words.
 */
using Brivitro.Data.Base.Interfaces.Select.Search;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Search;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Select.Search
{
    public abstract class SearchCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ISearchCommands where ConnectionType : DbConnection, new()
    {
        public SearchCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.Search")
        {
        }

        public List<SearchResultItem> Search(List<int> documentations,
            List<string> types,
            List<CustomFieldSearchItem> allCustomFields,
            string words,
            List<CustomFieldSearchItem> customFieldSearchItems)
        {
            List<Model.Data.Search.SearchResultItem> searchResultItems = new List<SearchResultItem>();

            // words must not be null, because Split is called on the escaped value. With the base
            // EscapeSearchWordsWildcards the text is unchanged.
            words = EscapeSearchWordsWildcards(words);
            // Splits on single spaces, drops empty pieces, removes exact duplicates and orders the
            // rest longest first. For example, "a  bc a" gives ["bc","a"], so wordsCount is 2.
            var wordsList = (from item in words.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                             select item).Distinct()
                                 .OrderByDescending(x => x.Length)
                                 .ToList();
            int wordsCount = wordsList.Count;

            // Sums the words of all specific custom field items. Null items and null SearchWords
            // add nothing and a null list gives 0; items with 2 and 1 words give 3.
            int wordsCountForSpecificCustomFields = customFieldSearchItems?.Sum(x => x?.SearchWords?.Length) ?? 0;

            // Each recognised top-level type adds itself and its element types in the fixed order
            // of these blocks, whatever the input order. Unrecognised entries are dropped, and a
            // null types list throws.
            var typingList = new List<string>();

            if (types.Contains("DOCUMENTATION"))
            {
                typingList.Add("DOCUMENTATION");
            }
            if (types.Contains("MODULE"))
            {
                typingList.Add("MODULE");
            }
            if (types.Contains("TABLE"))
            {
                typingList.AddRange(new string[] { "TABLE",
                                                    "TABLE COLUMN",
                                                    "TABLE CONSTRAINT",
                                                    "TABLE RELATION",
                                                    "TABLE TRIGGER"});
            }
            if (types.Contains("VIEW"))
            {
                typingList.AddRange(new string[] { "VIEW",
                                                    "VIEW COLUMN",
                                                    "VIEW CONSTRAINT",
                                                    "VIEW RELATION",
                                                    "VIEW TRIGGER"});
            }
            if (types.Contains("PROCEDURE"))
            {
                typingList.AddRange(new string[] { "PROCEDURE",
                                                    "PROCEDURE PARAMETER"});
            }
            if (types.Contains("FUNCTION"))
            {
                typingList.AddRange(new string[] { "FUNCTION",
                                                    "FUNCTION PARAMETER"});
            }
            if (types.Contains("STRUCTURE"))
            {
                typingList.AddRange(new string[] { "STRUCTURE",
                                                    "STRUCTURE COLUMN",
                                                    "STRUCTURE CONSTRAINT",
                                                    "STRUCTURE RELATION",
                                                    "STRUCTURE TRIGGER"});
            }
            if (types.Contains("BUSINESS_GLOSSARY"))
            {
                typingList.AddRange(new string[] { "BUSINESS_GLOSSARY",
                                                    "BUSINESS_GLOSSARY TERM"});
            }

            // One query per distinct word, covering the standard fields and every custom field in
            // allCustomFields.
            foreach (var by in wordsList)
            {
                searchResultItems.AddRange(
                    SearchResultItem.GetItems(WordInAll(by, documentations, typingList, allCustomFields, false),
                        allCustomFields, GetCustomFieldResultName, true)
                    );
            }

            // Unlike the null-tolerant sum above, this loop needs a non-null list. Each item is
            // wrapped in a one-element list, so both the SQL and GetItems see only that field, and
            // each of its words is escaped separately.
            foreach (var item in customFieldSearchItems)
            {
                List<CustomFieldSearchItem> customFieldsListForSingleField = new List<CustomFieldSearchItem>()
                { item };
                if (item.SearchWords != null)
                {
                    foreach (var searchWord in item.SearchWords)
                    {
                        searchResultItems.AddRange(
                            SearchResultItem.GetItems(
                                WordInAll(EscapeSearchWordsWildcards(searchWord), documentations, typingList,customFieldsListForSingleField, true),
                                customFieldsListForSingleField, GetCustomFieldResultName,
                                false
                                )
                            );
                    }
                }
            }

            // Rows for the same element from different word queries fall into one group. The first
            // item is kept and its flags are recomputed over the whole group.
            searchResultItems = searchResultItems.GroupBy(x => new
            {
                x.ObjectType,
                x.ElementType,
                x.DocumentationId,
                x.ModuleId,
                x.ObjectId,
                x.ElementId
            })
                .Select(x =>
                {
                    var first = x.First();
                    // A field counts as fully matched when the number of group members that found
                    // the word in it equals wordsCount. For example, with words "order" and "date"
                    // both hitting the name, the count is 2, which equals 2.
                    first.FoundInName.AreAllWordsFound = x.Where(y => y.FoundInName.IsFound).Count() == wordsCount;
                    first.FoundInTitle.AreAllWordsFound = x.Where(y => y.FoundInTitle.IsFound).Count() == wordsCount;
                    first.FoundInDescription.AreAllWordsFound = x.Where(y => y.FoundInDescription.IsFound).Count() == wordsCount;
                    first.FoundInDefinition.AreAllWordsFound = x.Where(y => y.FoundInDefinition.IsFound).Count() == wordsCount;

                    for (int i = 0; i < first.FoundInCustomFields.Count; i++)
                    {
                        // Members with fewer custom field entries than index i count as a miss for
                        // that field.
                        first.FoundInCustomFields[i].AreAllWordsFound = x.Sum(y => y.FoundInCustomFields.Count > i && y.FoundInCustomFields[i].IsFound ? 1 : 0) == wordsCount;
                    }
                    for (int i = 0; i < customFieldSearchItems.Count; i++)
                    {
                        // Pads FoundInSpecificCustomFields so that index i lines up with
                        // customFieldSearchItems[i] before the flag is set.
                        if (first.FoundInSpecificCustomFields.Count <= i)
                        {
                            first.FoundInSpecificCustomFields.Add(new SearchResultItem.FoundCustomFieldItem(customFieldSearchItems[i].CustomField, false));
                        }

                        // The total of found specific entries across the group is compared with
                        // the total of specific words, so every index gets the same result. With
                        // items of 2 and 1 words, 3 hits are needed.
                        first.FoundInSpecificCustomFields[i].AreAllWordsFound = x.Sum(y => y.FoundInSpecificCustomFields.Where(z => z.IsFound).Count()) == wordsCountForSpecificCustomFields;
                    }

                    return first;
                }).ToList();

            // The filter rule lives in SearchResultItem's
            // IsAllFoundInAnyFieldAndAllSpecificCustomField.
            searchResultItems = searchResultItems.Where(x => x.IsAllFoundInAnyFieldAndAllSpecificCustomField).Select(x => x).ToList();

            return searchResultItems;
        }

        /// <summary>
        /// Builds one extra select column (prefixed with a comma) and one OR condition per custom
        /// field from the derived-class fragments. These are passed as SQL text through
        /// AddCustomParameter, while word and custom_fields_only are added with AddParameter.
        /// </summary>
        public DataTable WordInAll(string word, IEnumerable<int> documentationsIds, IEnumerable<string> typesList,
            List<CustomFieldSearchItem> customFieldSearchItems,
            bool customFieldsOnly,
            DbTransaction transaction = null)
        {
            StringBuilder customFieldColumnsSb = new StringBuilder();
            if (customFieldSearchItems is not null && customFieldSearchItems.Count() > 0)
            {
                foreach (var item in customFieldSearchItems)
                {
                    customFieldColumnsSb.AppendLine("," + GetCustomFieldSelectPartForCommonWord(item.CustomField));
                }
            }

            StringBuilder likeStringBuilder = new StringBuilder();
            if (customFieldSearchItems is not null && customFieldSearchItems.Count() > 0)
            {
                foreach (var item in customFieldSearchItems)
                {
                    likeStringBuilder.AppendLine(" OR " + GetCustomFieldLikePartForCommonWord(item.CustomField));
                }
            }

            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("word", word)
                .AddParameter("custom_fields_only", customFieldsOnly)
                .AddCustomParameter("DOCUMENTATIONS", ((documentationsIds is not null && documentationsIds.Count() > 0) ? String.Join(",", documentationsIds) : "NULL"))
                .AddCustomParameter("TYPES", "'" + String.Join("','", typesList.Select(x => x?.Replace("'", "''"))) + "'")
                .AddCustomParameter("CUSTOM_FIELDS_COLUMNS", customFieldColumnsSb.ToString())
                .AddCustomParameter("CUSTOM_FIELDS_CONDITION", likeStringBuilder.ToString())
                .Execute();
        }

        /// <summary>
        /// Applied to the free-text words before splitting and to each specific custom field word;
        /// the base version returns its input unchanged.
        /// </summary>
        public virtual string EscapeSearchWordsWildcards(string words)
        {
            return words;
        }

        /// <summary>
        /// Passed to SearchResultItem.GetItems, while the next two supply the per-field select
        /// column and LIKE condition inserted by WordInAll.
        /// </summary>
        public abstract string GetCustomFieldResultName(string fieldName);
        public abstract string GetCustomFieldSelectPartForCommonWord(string fieldName);
        public abstract string GetCustomFieldLikePartForCommonWord(string fieldName);
    }
}
