/*
 * Turns a SearchFilters object into SQL WHERE fragments, one per filter kind. Each fragment is
 * either empty, an AND condition over the row alias q, or the always-false "AND 1=0". The
 * constructor runs every builder once, in a fixed order. Each builder writes its own public
 * property, except the custom-field builders, which all append to CustomField after it is reset.
 * Filter values are registered with the shared parameter service under a field key and referenced
 * in the SQL by the names that service returns, so the caller must bind those parameters, plus
 * @input, when running the query.
 */
using Brivitro.Persistence.Features.Search;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Enums;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.Services
{
    public class FilterSubqueries
    {
        /// <summary>
        /// Serves both as the parameter key for data-source ids and as the column name they are
        /// compared against.
        /// </summary>
        private const string DATABASE_ID_FIELD_NAME = "database_id";
        /// <summary>
        /// Always-false condition used when a filter was given but cannot apply, so the search
        /// returns no rows instead of ignoring the filter.
        /// </summary>
        private const string NEGATIVE_FILTER = "AND 1=0";
        /// <summary>
        /// Alias that every fragment uses for the searched rows; the surrounding query must name
        /// its row source q.
        /// </summary>
        private const string FILTER_TABLE = "q";

        /// <summary>
        /// Shared by every builder: each adds values under a key, then asks GetNames for that key
        /// to get the parameter names it writes into the SQL.
        /// </summary>
        private readonly ISearchParameterService searchParameterService;
        /// <summary>
        /// Each property holds an empty string when its filter is absent, otherwise text starting
        /// with AND, meant to be appended to a WHERE clause.
        /// </summary>
        public string SearchIn { get; private set; }
        public string Platform { get; private set; }
        public string Host { get; private set; }
        public string DataSource { get; private set; }
        public string DataSourceType { get; private set; }
        public string ObjectType { get; private set; }
        public string ObjectSubType { get; private set; }
        public string CustomField { get; private set; }

        /// <summary>
        /// Parameters reach the shared service in the order the builders run, and every property is
        /// assigned on all paths, so none is left null.
        /// </summary>
        public FilterSubqueries(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters, IEnumerable<CustomFields> cfDefinitions, ISearchParameterService searchParameterService)
        {
            this.searchParameterService = searchParameterService;
            BuildSearchInSubquery(searchFilters);
            BuildPlatformSubquery(group, searchFilters);
            BuildHostSubquery(group, searchFilters);
            BuildDataSourceSubquery(group, searchFilters);
            BuildDataSourceTypeSubquery(group, searchFilters);
            BuildObjectTypeSubquery(group, searchFilters);
            BuildObjectSubTypeSubquery(group, searchFilters);
            BuildCustomFieldsSubqueries(group, searchFilters, cfDefinitions);
        }

        /// <summary>
        /// CustomField is reset first because the three custom-field builders only append; list,
        /// integer and date conditions follow one another in that order.
        /// </summary>
        private void BuildCustomFieldsSubqueries(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters, IEnumerable<CustomFields> cfDefinitions)
        {
            CustomField = string.Empty;
            BuildCustomFieldsSubquery(searchFilters, cfDefinitions, group);
            BuildIntegerCustomFieldsSubquery(searchFilters, cfDefinitions);
            BuildDateCustomFieldsSubquery(searchFilters, cfDefinitions);
        }

        private void BuildSearchInSubquery(SearchFilters searchFilters)
        {
            // Copies the list so that adding "title" leaves the caller's SearchIn unchanged;
            // SearchIn must not be null, since ToList is called on it directly.
            List<string> searchInFields = searchFilters.SearchIn.ToList();
            // A search in "name" also searches "title", so SearchIn ["name"] yields two LIKE tests
            // joined by OR.
            if (searchInFields.Contains("name"))
            {
                searchInFields.Add("title");
            }
            // Each field becomes a bracketed column on q with any ] doubled, and only the column
            // side is upper-cased; e.g. "name" gives UPPER([q].[name]) LIKE '%'+@input+'%' escape
            // '\', with backslash as the LIKE escape character.
            var searchInQueries = searchInFields.Select(field => $"UPPER([{FILTER_TABLE}].[{field?.Replace("]", "]]")}]) LIKE '%'+@input+'%' escape '\\'");
            // Blank input drops the text filter entirely, even when SearchIn lists fields.
            // Non-blank input with no fields to search in can match nothing.
            SearchIn = string.IsNullOrWhiteSpace(searchFilters.Input) ? string.Empty
                : searchInFields.Count == 0 ? NEGATIVE_FILTER
                : "AND (" + String.Join(" OR ", searchInQueries) + ")";
        }

        private void BuildPlatformSubquery(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters)
        {
            if (searchFilters.Platforms is null || searchFilters.Platforms.Any() == false)
            {
                Platform = string.Empty;
                return;
            }

            // negative filter occurs when asset type do not have platforms but it was provided in parameter
            if (group.HasValue && SearchGroupEnum.HasPlatformFilters(group.Value) == false)
            {
                Platform = NEGATIVE_FILTER;
                return;
            }
            // With a null group the negative check is skipped and the filter applies as given.
            // E.g. Platforms ["sql", "oracle"] adds two upper-cased parameters under
            // database_type, and the IN list holds their names.
            Platform = $"AND UPPER([{FILTER_TABLE}].[database_type]) IN ({JoinValues(searchFilters.Platforms, "database_type")})";
        }

        private void BuildHostSubquery(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters)
        {
            if (searchFilters.Hosts is null || searchFilters.Hosts.Any() == false)
            {
                Host = string.Empty;
                return;
            }

            // negative filter occurs when asset type do not have hosts but it was provided in parameter
            if (group.HasValue && SearchGroupEnum.HasPlatformFilters(group.Value) == false)
            {
                Host = NEGATIVE_FILTER;
                return;
            }
            // Hosts go through JoinValues under the key host and are compared against the
            // upper-cased host column.
            Host = $"AND UPPER([{FILTER_TABLE}].[host]) IN ({JoinValues(searchFilters.Hosts, "host")})";
        }

        private void BuildDataSourceSubquery(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters)
        {
            if (searchFilters.Databases is null || searchFilters.Databases.Any() == false)
            {
                DataSource = string.Empty;
                return;
            }

            // negative filter occurs when asset type do not have data sources but it was provided in parameter
            if (group.HasValue && SearchGroupEnum.HasDataSourceFilters(group.Value) == false)
            {
                DataSource = NEGATIVE_FILTER;
                return;
            }

            // Database ids are added as they are, without upper-casing, and the column is compared
            // without UPPER, unlike the text filters.
            searchFilters.Databases.ToList().ForEach(databaseId => searchParameterService.AddParameter(DATABASE_ID_FIELD_NAME, databaseId));
            // The names are read back only after all ids are added, so the IN list covers every id
            // just registered.
            var parameterReferences = searchParameterService.GetNames(DATABASE_ID_FIELD_NAME);
            DataSource = $"AND [{FILTER_TABLE}].[{DATABASE_ID_FIELD_NAME}] IN ({string.Join(", ", parameterReferences)})";
        }

        private void BuildDataSourceTypeSubquery(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters)
        {
            if (searchFilters.DataSourceTypes == null || searchFilters.DataSourceTypes.Any() == false)
            {
                DataSourceType = string.Empty;
                return;
            }

            // negative filter occurs when asset type do not have data source's type but it was provided in parameter
            if (group.HasValue && SearchGroupEnum.HasDataSourceTypeFilters(group.Value) == false)
            {
                DataSourceType = NEGATIVE_FILTER;
                return;
            }
            // Data-source types are upper-cased by JoinValues and matched against the upper-cased
            // data_source_type column.
            DataSourceType = $"AND UPPER([{FILTER_TABLE}].[data_source_type]) IN ({JoinValues(searchFilters.DataSourceTypes, "data_source_type")})";
        }

        private void BuildObjectTypeSubquery(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters)
        {
            if (searchFilters.AssetTypes is null || searchFilters.AssetTypes.Any() == false)
            {
                ObjectType = string.Empty;
                return;
            }
            // negative filter occurs when asset type is not allowed but it was provided in parameter
            if (group.HasValue && SearchGroupEnum.HasAssetTypeFilters(group.Value) == false)
            {
                ObjectType = NEGATIVE_FILTER;
                return;
            }
            ObjectType = $"AND UPPER([{FILTER_TABLE}].[type]) IN ({JoinValues(searchFilters.AssetTypes, "type")})";
        }

        private void BuildObjectSubTypeSubquery(SearchGroupEnum.SearchGroup? group, SearchFilters searchFilters)
        {
            if (searchFilters.ObjectSubtypes is null || searchFilters.ObjectSubtypes.Any() == false)
            {
                ObjectSubType = string.Empty;
                return;
            }
            // negative filter occurs when asset sub type is not allowed but it was provided in parameter
            if (group.HasValue && SearchGroupEnum.HasObjectSubtypeFilters(group.Value) == false)
            {
                ObjectSubType = NEGATIVE_FILTER;
                return;
            }
            ObjectSubType = $"AND UPPER([{FILTER_TABLE}].[subtype]) IN ({JoinValues(searchFilters.ObjectSubtypes, "subtype")})";
        }

        private void BuildCustomFieldsSubquery(SearchFilters searchFilters, IEnumerable<CustomFields> cfDefinitions, SearchGroupEnum.SearchGroup? group)
        {
            // Keeps only definitions that have an entry in at least one of the five classificator
            // collections; a null collection counts as empty.
            List<CustomFields> definitions = cfDefinitions.Where(customField =>
                (customField.ClassificatorsCustomField1?.Any() ?? false)
                || (customField.ClassificatorsCustomField2?.Any() ?? false)
                || (customField.ClassificatorsCustomField3?.Any() ?? false)
                || (customField.ClassificatorsCustomField4?.Any() ?? false)
                || (customField.ClassificatorsCustomField5?.Any() ?? false)
            ).ToList();
            
            // For any group other than DataSource, Column or DataSet, a list filter keyed by one
            // of those classified definitions' names makes the custom-field condition false. The
            // return skips only the list filters: the integer and date builders still append
            // afterwards. A null group never takes this branch.
            if (group.HasValue && group != SearchGroupEnum.SearchGroup.DataSource && group != SearchGroupEnum.SearchGroup.Column && group != SearchGroupEnum.SearchGroup.DataSet
                && searchFilters.CustomFields != null
                && definitions.Any(customField => searchFilters.CustomFields.Any(customFieldFilter => customFieldFilter.Key.Equals(customField.FieldName))))
            {
                // If dynamic value list is provided as a (custom value)-based filter, no results should be returned because only built-in fields were chosen
                CustomField += NEGATIVE_FILTER;
                return;
            }

            if (searchFilters.CustomFields is null || searchFilters.CustomFields.Any() == false)
            {
                CustomField += string.Empty;
                return;
            }

            // Each valid filter adds its own ANDed fragment, so several list filters must all
            // hold.
            foreach (var cfFilter in searchFilters.CustomFields)
            {
                // An invalid key has already appended the false condition inside ValidateCfFilter,
                // and a null value list is skipped.
                if (ValidateCfFilter(cfFilter))
                {
                    // The lookup is limited to definitions the group's predicate admits, so a key
                    // outside the group's fields becomes the false condition in
                    // GetCustomFieldSubquery.
                    var definitionsForGroup = cfDefinitions.Where(SearchGroupEnum.GetCustomFieldFilterPredicate(group));
                    CustomField += GetCustomFieldSubquery(cfFilter, definitionsForGroup);
                }
            }
        }

        /// <summary>
        /// Builds one list-filter fragment for an already checked fieldN key. A key with no
        /// definition, or a type other than multi-list, definition, color, checkbox or user, gives
        /// the false condition.
        /// </summary>
        private string GetCustomFieldSubquery(KeyValuePair<string, string[]> cfFilter, IEnumerable<CustomFields> cfDefinitions)
        {
            var customFieldType = GetCustomFieldTypeEnum(cfFilter.Key, cfDefinitions);
            if (customFieldType == null)
            {
                return NEGATIVE_FILTER;
            }

            // Null, empty or all-blank values mean "field is empty": e.g. ["", " "] matches rows
            // whose column is '' or NULL.
            if (cfFilter.Value is null || cfFilter.Value.Any() == false || cfFilter.Value.All(val => String.IsNullOrWhiteSpace(val)))
            {
                return $"AND ([{FILTER_TABLE}].[{cfFilter.Key}] = '' OR [{FILTER_TABLE}].[{cfFilter.Key}] IS NULL)";
            }

            // A blank among real values also admits empty cells; e.g. ["A", ""] matches A or an
            // empty cell.
            string orNullQueryPart = cfFilter.Value.Any(val => String.IsNullOrWhiteSpace(val))
                ? $" OR [{FILTER_TABLE}].[{cfFilter.Key}] IS NULL OR [{FILTER_TABLE}].[{cfFilter.Key}] = ''"
                : string.Empty;
            if (CustomFieldTypeEnum.IsMultiListType(customFieldType))
            {
                // Blank values are dropped and the rest are upper-cased before becoming
                // parameters, so they match the upper-cased column case-insensitively.
                cfFilter.Value.Where(val => String.IsNullOrWhiteSpace(val) == false).ToList()
                    .ForEach(value => searchParameterService.AddParameter(cfFilter.Key, value.ToUpper()));
                IEnumerable<string> parameterReferences = searchParameterService.GetNames(cfFilter.Key);
                // Treats the cell as a comma-separated list: a parameter matches the whole cell
                // or, once spaces are removed, its first, last or a middle item. E.g. "Red, Blue,
                // Green" becomes "RED,BLUE,GREEN", so the parameter BLUE matches through
                // '%,'+BLUE+',%'.
                Func<string, string> cfMultiValueMatcher = (parameterName) =>
                    $"(UPPER([{FILTER_TABLE}].[{cfFilter.Key}]) = ({parameterName}) OR " +
                    $"UPPER(REPLACE([{FILTER_TABLE}].[{cfFilter.Key}], ' ', '')) LIKE ({parameterName}+',%') OR " +
                    $"UPPER(REPLACE([{FILTER_TABLE}].[{cfFilter.Key}], ' ', '')) LIKE ('%,'+{parameterName}) OR " +
                    $"UPPER(REPLACE([{FILTER_TABLE}].[{cfFilter.Key}], ' ', '')) LIKE ('%,'+{parameterName}+',%'))";
                // The per-parameter tests are ORed, so one matching value is enough.
                return $"AND ({String.Join(" OR ", parameterReferences.Select(parameterName => cfMultiValueMatcher(parameterName)))}{orNullQueryPart})";
            }
            else if (CustomFieldTypeEnum.IsDefinitionType(customFieldType) || CustomFieldTypeEnum.IsColorType(customFieldType) || CustomFieldTypeEnum.IsCheckboxType(customFieldType))
            {
                // Single-value types compare the upper-cased column with the upper-cased
                // parameters that JoinValues produces.
                return $"AND (UPPER([{FILTER_TABLE}].[{cfFilter.Key}]) IN ({JoinValues(cfFilter.Value, cfFilter.Key)}){orNullQueryPart})";
            }
            else if (CustomFieldTypeEnum.IsUserType(customFieldType))
            {
                return $"AND ([{FILTER_TABLE}].[{cfFilter.Key}] IN ({JoinValues(cfFilter.Value, cfFilter.Key)}){orNullQueryPart})";
            }
            else
            {
                return NEGATIVE_FILTER;
            }
        }

        /// <summary>
        /// Uses all definitions, not the group-filtered set that the list builder uses.
        /// </summary>
        private void BuildIntegerCustomFieldsSubquery(SearchFilters searchFilters, IEnumerable<CustomFields> cfDefinitions)
        {
            if (searchFilters.IntegerCustomFields is null || searchFilters.IntegerCustomFields.Any() == false)
            {
                CustomField += string.Empty;
                return;
            }

            foreach (var cfFilter in searchFilters.IntegerCustomFields)
            {
                if (ValidateCfFilter(cfFilter))
                {
                    CustomField += GetCustomFieldIntegerSubquery(cfFilter, cfDefinitions);
                }
            }
        }
     
        /// <summary>
        /// Parses a range written as min:max, where either side may be left out. Unlike list
        /// filters, a key with no definition adds nothing, while a known field that is not an
        /// integer field gives the false condition.
        /// </summary>
        private string GetCustomFieldIntegerSubquery(KeyValuePair<string, string> cfFilter, IEnumerable<CustomFields> cfDefinition)
        {
            var customFieldType = GetCustomFieldTypeEnum(cfFilter.Key, cfDefinition);
            if (customFieldType == null)
            {
                return string.Empty;
            }

            if (CustomFieldTypeEnum.IsIntegerType(customFieldType) == false)
            {
                return NEGATIVE_FILTER;
            }

            // E.g. "5:10" yields both bounds, ":10" only the upper one, and "5:" or "5" only the
            // lower one. A value that parses as no number yields an empty string, so no condition.
            var splittedValue = cfFilter.Value.Split(":");
            string cfIntegerSubquery = string.Empty;
            // The bound is parsed as double only to check it; the parameter keeps the original
            // text.
            if (cfFilter.Value.StartsWith(":") == false && splittedValue[0] is not null
                && double.TryParse(splittedValue[0], out double minValue))
            {
                searchParameterService.AddParameter(cfFilter.Key, splittedValue[0]);
                // The first name that GetNames returns for the key is used as the lower bound's
                // reference.
                var minValueParameterReference = searchParameterService.GetNames(cfFilter.Key).First();
                // TRY_CAST gives NULL for cells that are not numeric, and a comparison with NULL
                // is not true, so those rows drop out.
                cfIntegerSubquery += $"AND TRY_CAST([{FILTER_TABLE}].[{cfFilter.Key}] AS NUMERIC(38,0)) >= {minValueParameterReference} ";
            }
            if (cfFilter.Value.EndsWith(":") == false && splittedValue.Length >= 2 && splittedValue[1] is not null
                && double.TryParse(splittedValue[1], out double maxValue))
            {
                searchParameterService.AddParameter(cfFilter.Key, splittedValue[1]);
                // The last name for the key is used as the upper bound's reference.
                var maxValueParameterReference = searchParameterService.GetNames(cfFilter.Key).Last();
                cfIntegerSubquery += $"AND TRY_CAST([{FILTER_TABLE}].[{cfFilter.Key}] AS NUMERIC(38,0)) <= {maxValueParameterReference} ";
            }
            return cfIntegerSubquery;
        }

        /// <summary>
        /// Shared by all three custom-field builders. A key outside field1..field99 appends the
        /// false condition itself and returns false, and a null value returns false without adding
        /// anything. Only keys that pass reach the SQL as column names.
        /// </summary>
        private bool ValidateCfFilter<T>(KeyValuePair<string, T> cfFilter)
        {
            if (IsValidCustomFieldName(cfFilter.Key) == false)
            {
                CustomField += NEGATIVE_FILTER;
                return false;
            }

            if (cfFilter.Value == null)
            {
                CustomField += string.Empty;
                return false;
            }

            return true;
        }

        private void BuildDateCustomFieldsSubquery(SearchFilters searchFilters, IEnumerable<CustomFields> cfDefinitions)
        {
            if (searchFilters.DateCustomFields is null || searchFilters.DateCustomFields.Any() == false)
            {
                CustomField += string.Empty;
                return;
            }

            foreach (var cfFilter in searchFilters.DateCustomFields)
            {
                if (ValidateCfFilter(cfFilter))
                {
                    CustomField += GetCustomFieldDateSubquery(cfFilter, cfDefinitions);
                }
            }
        }

        /// <summary>
        /// Same range syntax and lookup rules as the integer filter, but bounds must parse as
        /// DateTime, and cells are compared after CONVERT to DATE.
        /// </summary>
        private string GetCustomFieldDateSubquery(KeyValuePair<string, string> cfFilter, IEnumerable<CustomFields> cfDefinitions)
        {
            var customFieldType = GetCustomFieldTypeEnum(cfFilter.Key, cfDefinitions);
            if (customFieldType == null)
            {
                return string.Empty;
            }

            if (CustomFieldTypeEnum.IsDateType(customFieldType) == false)
            {
                return NEGATIVE_FILTER;
            }

            var splittedValue = cfFilter.Value.Split(":");
            string cfDateSubquery = string.Empty;
            if (cfFilter.Value.StartsWith(":") == false && splittedValue.Length >= 1 && DateTime.TryParse(splittedValue[0], out _))
            {
                searchParameterService.AddParameter(cfFilter.Key, splittedValue[0]);
                var minValueParameterReference = searchParameterService.GetNames(cfFilter.Key).First();
                cfDateSubquery += $" AND CONVERT(DATE, [{FILTER_TABLE}].[{cfFilter.Key}]) >= {minValueParameterReference} ";
            }
            if (cfFilter.Value.EndsWith(":") == false && splittedValue.Length >= 2 && DateTime.TryParse(splittedValue[1], out _))
            {
                searchParameterService.AddParameter(cfFilter.Key, splittedValue[1]);
                var maxValueParameterReference = searchParameterService.GetNames(cfFilter.Key).Last();
                cfDateSubquery += $" AND CONVERT(DATE, [{FILTER_TABLE}].[{cfFilter.Key}]) <= {maxValueParameterReference} ";
            }
            // When any bound was written, the cell must also be non-null and non-empty; a value
            // with only a lower bound gets the lower test plus these two checks.
            if (!string.IsNullOrEmpty(cfDateSubquery))
            {
                cfDateSubquery += $" AND [{FILTER_TABLE}].[{cfFilter.Key}] IS NOT NULL AND [{FILTER_TABLE}].[{cfFilter.Key}] <> '' ";
            }
            return cfDateSubquery;
        }

        private static CustomFieldTypeEnum.CustomFieldType? GetCustomFieldTypeEnum(string fieldName, IEnumerable<CustomFields> cfDefinitions)
        {
            // Exact, case-sensitive name match; among duplicates the first definition wins, and
            // the result is null when no definition has the name.
            var definition = cfDefinitions.FirstOrDefault(x => x.FieldName == fieldName);
            return definition is not null ? CustomFieldTypeEnum.StringToType(definition.Type) : null;
        }

        /// <summary>
        /// Skips null values, upper-cases the text of the rest and adds each under fieldName, then
        /// returns the comma-joined names GetNames gives for that key.
        /// </summary>
        private string JoinValues<T>(T[] values, string fieldName)
        {
            foreach (var value in values.Where(val => val != null).Select(val => val.ToString().ToUpper()))
            {
                searchParameterService.AddParameter(fieldName, value);
            }
            return string.Join(", ", searchParameterService.GetNames(fieldName));
        }

        private static bool IsValidCustomFieldName(string fieldName)
        {
            // Accepts field1 through field99 and rejects field0, field01 and any other text; the
            // Regex is built anew on every call.
            var fieldUnderscoreRegularExpression = new Regex("^field[1-9][0-9]?$");
            return fieldUnderscoreRegularExpression.IsMatch(fieldName);
        }
    }
}
