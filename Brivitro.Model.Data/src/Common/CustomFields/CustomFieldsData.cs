/*
 * Fills the zero-based Fields array of custom field values from a database reader, a BigQuery row
 * or id-to-value dictionaries. Each Initialize overload first calls the parameterless Initialize,
 * then reads the values. When ObjectsToLoadCustomFields is null, every column field1 to fieldN is
 * read. Otherwise only the requested fields are read, and the BigQuery path looks them up by code
 * in a parsed labels column.
 */
using Brivitro.Model.Extensions;
using Brivitro.Model.Configuration;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFieldsBase;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Google.Cloud.BigQuery.V2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static Brivitro.Helpers.Extensions.DbDataReaderExtensions;

namespace Brivitro.Model.Data.Common.CustomFields
{
    [Serializable]
    public class CustomFieldsData : CustomFieldsDataBase<string>, IInitializable, ICustomFieldsData, ICustomFieldsDataAccess
    {
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }

        /// <summary>
        /// Maps a one-based field id to the label name used to find its value in BigQuery labels.
        /// </summary>
        protected Dictionary<int, string> FieldsToLoadCodes { get; set; }

        /// <summary>Ids (one-based) of the custom fields to read; null reads them all.</summary>
        protected IEnumerable<int> FieldsToLoadIds { get; set; }

        public virtual void Initialize(DbDataReader data)
        {
            Initialize();
            var columnNames = GetReaderColumnNames(data);
            if (ObjectsToLoadCustomFields == null)
            {
                for (var i = 0; i < CustomFieldSettings.CUSTOM_FIELDS_COUNT; i++)
                {
                    // Columns missing from the reader are skipped, so those fields keep what
                    // Initialize left in them.
                    if (columnNames.Contains($"field{i + 1}")) Fields[i] = data.Field<string>($"field{i + 1}");
                }
                return;
            }
            foreach (var objectToLoadCustomFields in ObjectsToLoadCustomFields)
            {
                if (columnNames.Contains($"field{objectToLoadCustomFields.FieldId}"))
                {
                    objectToLoadCustomFields.Value = data.Field<string>($"field{objectToLoadCustomFields.FieldId}");
                    // Value is set for every matched object, but Fields is zero-based, so an id of
                    // 0 or less is not copied into it.
                    if (objectToLoadCustomFields.FieldId > 0)
                        Fields[objectToLoadCustomFields.FieldId - 1] = data.Field<string>($"field{objectToLoadCustomFields.FieldId}");
                }
            }
        }

        public virtual void Initialize(BigQueryRow data)
        {
            Initialize();
            var labels = GetLabels(data);
            if (ObjectsToLoadCustomFields == null)
            {
                for (var i = 0; i < CustomFieldSettings.CUSTOM_FIELDS_COUNT; i++)
                {
                    // Unlike the reader path, this does not check that the column exists.
                    Fields[i] = data.Field<string>($"field{i + 1}");
                }
                return;
            }
            // With no labels, Fields stays as Initialize left it.
            if (labels.Count > 0)
            {
                foreach (var item in FieldsToLoadCodes)
                {
                    if (item.Value != null)
                    {
                        labels.TryGetValue(item.Value, out var fieldValue);
                        // A code missing from the labels sets the field to null through
                        // TryGetValue's default.
                        Fields[item.Key - 1] = fieldValue;
                    }
                }
            }
        }

        public void Initialize(Dictionary<int, string> data, Dictionary<int, string> childrenData = null)
        {
            Initialize();
            foreach (var fieldId in GetFieldIdList())
            {
                if (fieldId > 0)
                {
                    string fieldValueFromParent = data?.Where(x => x.Key == fieldId)?.Select(x => x.Value)?.FirstOrDefault();
                    string fieldValueFromChildren = childrenData?.Where(x => x.Key == fieldId)?.Select(x => x.Value)?.FirstOrDefault();
                    // The parent value wins, and the child value is used only when the parent has
                    // none.
                    Fields[fieldId - 1] = fieldValueFromParent ?? fieldValueFromChildren;
                }
            }
        }

        private Dictionary<string, string> GetLabels(BigQueryRow data)
        {
            var labelString = data.Field<string>("labels");
            if (String.IsNullOrEmpty(labelString)) return new Dictionary<string, string>();
            // For example, [STRUCT("a b", "x"), STRUCT("c", "y")] becomes {a_b: x, c: y}: brackets
            // and STRUCT are dropped, pairs are split on ')' and each pair on ','. A repeated name
            // makes ToDictionary throw.
            var tmp = labelString.Replace("STRUCT", "").Replace("[", "").Replace("]", "");
            if (tmp.LastIndexOf(")") < 0) return new Dictionary<string, string>();
            return tmp.Substring(0, tmp.LastIndexOf(")")).Replace("),", ")").Split(')')
                .Select((value => value.Replace("\"", "").Replace("(", "").Replace(")", "")))
                .Select(value => value.Split(','))
                .ToDictionary(pair => pair[0].Trim().Replace(" ", "_"), pair => pair[1].Trim());
        }

        private static List<string> GetReaderColumnNames(IDataReader reader)
        {
            var columnNames = new List<string>();

            for (var i = 0; i < reader.FieldCount; i++)
                columnNames.Add(reader.GetName(i));

            return columnNames;
        }
    }
}
