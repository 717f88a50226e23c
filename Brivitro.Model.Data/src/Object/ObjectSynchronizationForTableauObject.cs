/*
 * Builds a dashboard synchronization object from a Tableau JSON object rather than from a database
 * row. The constructor stores the requested field ids and the database name before calling
 * Initialize, because Initialize reads FieldsToLoadIds to decide which custom fields to fill.
 * Name, description and schema, taken from "databaseName", come from the JSON. The base Initialize
 * then runs before any custom field is written.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System.Data.SqlClient;
using Brivitro.Model.Data.Tools;
using System.Data.Common;
using Brivitro.Model.Configuration;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForTableauObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForTableauObject(JObject data, IEnumerable<int> fieldsToLoadIds, string databaseName)
        {
            this.FieldsToLoadIds = fieldsToLoadIds;
            this.DatabaseName = databaseName;

            this.Initialize(data);
        }

        private void Initialize(JObject data)
        {
            this.Name = data["name"].Value<string>();
            this.Schema = data["databaseName"].Value<string>();
            this.Description = data["description"].Value<string>();
            this.Type = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dashboard, SharedObjectSubtypeEnum.ObjectSubtype.Dashboard);

            base.Initialize();

            // With no id list, every field from field1 up to CUSTOM_FIELDS_COUNT is loaded.
            // Otherwise the ids are 1-based, so id 3 reads "field3" into Fields[2].
            if (FieldsToLoadIds == null)
            {
                for (int i = 0; i < CustomFieldSettings.CUSTOM_FIELDS_COUNT; i++)
                {
                    this.Fields[i] = TableauDataExtractor.GetValue(data[$"field{i + 1}"], ",", ": ");
                }
            }
            else
            {
                foreach (int index in FieldsToLoadIds)
                {
                    this.Fields[index - 1] = TableauDataExtractor.GetValue(data[$"field{index}"], ",", ": ");
                }
            }

        }
    }
}
