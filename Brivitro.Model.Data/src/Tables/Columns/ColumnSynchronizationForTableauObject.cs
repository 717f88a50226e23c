/*
 * Builds a column synchronization object from a Tableau JSON column record, reading name, table,
 * database name, nullability and description and translating the data type code through a fixed
 * lookup table. After the base initialization, custom field values are copied from the record's
 * keys field1, field2 and so on, either all of them or only the ids in FieldsToLoadIds.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Configuration;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.Tools;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForTableauObject : ColumnSynchronizationObject
    {
        /// <summary>
        /// Keys are the data type codes as they appear in the record; lookup is case-sensitive, so
        /// "I4" becomes "integer" but "i4" does not match.
        /// </summary>
        private Dictionary<string, string> types = new Dictionary<string, string>()
        {
            {"EMPTY","empty"},
            {"NULL","null"},
            {"I2","smallint"},
            {"I4","integer"},
            {"R4","single"},
            {"R8","double"},
            {"CY","currency"},
            {"DATE","date"},
            {"BSTR","bstr"},
            {"IDISPATCH","idispatch"},
            {"ERROR","error"},
            {"BOOL","boolean"},
            {"VARIANT","variant"},
            {"IUNKNOWN","iunknown"},
            {"DECIMAL","decimal"},
            {"UI1","unsignedtinyint"},
            {"ARRAY","array"},
            {"BYREF","byref"},
            {"I1","tinyint"},
            {"UI2","unsignedsmallint"},
            {"UI4","unsignedint"},
            {"I8","bigint"},
            {"UI8","unsignedbigint"},
            {"GUID","guid"},
            {"VECTOR","vector"},
            {"FILETIME","filetime"},
            {"RESERVED","reserved"},
            {"BYTES","bytes"},
            {"STR","string"},
            {"WSTR","string"},
            {"NUMERIC","numeric"},
            {"UDT","udt"},
            {"DBDATE","dbdate"},
            {"DBTIME","dbtime"},
            {"DBTIMESTAMP","dbtimestamp"},
            {"HCHAPTER","chapter"},
            {"PROPVARIANT","propvariant"},
            {"VARNUMERIC","varnumeric"},
            {"WDC_INT","int"},
            {"WDC_FLOAT","float"},
            {"WDC_STRING","string"},
            {"WDC_DATETIME","datetime"},
            {"WDC_BOOL","bool"},
            {"WDC_DATE","date"},
            {"WDC_GEOMETRY", "geometry"}
        };

        public ColumnSynchronizationForTableauObject(JObject data, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(data);
        }

        public void Initialize(JObject data)
        {
            Name = data["name"].Value<string>();
            TableName = data["tableName"].Value<string>();
            // The record's database name is stored as the table schema.
            TableSchema = data["databaseName"].Value<string>();
            Datatype = GetMappedDataType(data["datatype"].Value<string>());
            Nullable = data["nullable"].Value<bool>();
            Description = data["description"].Value<string>();

            // Custom fields are written only after base.Initialize has run.
            base.Initialize();

            // With no id list, every custom field slot from field1 up to the configured count is
            // loaded.
            if (FieldsToLoadIds == null)
            {
                for (int i = 0; i < CustomFieldSettings.CUSTOM_FIELDS_COUNT; i++)
                {
                    Fields[i] = TableauDataExtractor.GetValue(data[string.Format("field{0}",i+1)], ",", ": ");
                }
            }
            else
            {
                foreach (var fieldsId in FieldsToLoadIds)
                {
                    // Ids are one-based in the JSON keys and zero-based in the array: id 3 reads
                    // "field3" into Fields[2].
                    Fields[fieldsId - 1] = TableauDataExtractor.GetValue(data[string.Format("field{0}", fieldsId)], ",", ": ");
                }
            }
            
        }

        /// <summary>
        /// Codes missing from the table are returned unchanged, so a new code still yields a
        /// readable type; a null code makes the dictionary throw ArgumentNullException.
        /// </summary>
        private string GetMappedDataType(string type)
        {
            if (types.ContainsKey(type))
            {
                return types[type];
            }

            return type;
        }
    }
}
