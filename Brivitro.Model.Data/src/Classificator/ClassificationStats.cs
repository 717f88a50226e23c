/*
 * Carries one counter for a custom field value within a database, read from a data row.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationStats : IInitializable
    {
        public int DatabaseId { get; set; }
        public int CustomFieldValueCounter { get; set; }
        public string CustomFieldValue { get; set; }

        public ClassificationStats() {  }
        public ClassificationStats(DbDataReader data)
        {
            Initialize(data);
        }
        public void Initialize(DbDataReader data)
        {
            DatabaseId = data.Field<int>("database_id");
            // Column names differ from property names: counter fills CustomFieldValueCounter and
            // field_name fills CustomFieldValue.
            CustomFieldValueCounter = data.Field<int>("counter");
            CustomFieldValue = data.Field<string>("field_name");
        }
    }
}
