/*
 * Builds a synchronized object from an Azure Data Factory output object and, when a custom field
 * coded Path is configured, stores the object's Schema value in that field slot.
 */
using Brivitro.Model.Data.AzureDataFactory;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForAzureDataFactoryObject : ObjectSynchronizationObject, IInitializable
    {
        /// <summary>
        /// FieldsToLoadCodes must be assigned before Initialize, which reads it.
        /// </summary>
        public ObjectSynchronizationForAzureDataFactoryObject(AdfOutputObject data, Dictionary<int, string> fieldsToLoadCodes, string databaseName)
        {
            FieldsToLoadCodes = fieldsToLoadCodes;
            DatabaseName = databaseName;
            Initialize(data);
        }
        public void Initialize(AdfOutputObject data)
        {
            Name = data.Name;
            ExternalId = data.ExternalId;
            Schema = string.Empty;
            Type = data.Type;
            Subtype = data.Subtype;
            Description = data.Description;
            Definition = data.Definition;
            ModifyDate = default;
            CreateDate = default;
            FunctionType = null;
            base.Initialize();
            // Runs after base initialization; with codes {0: Owner, 3: Path}, Fields[3] receives
            // data.Schema.
            if (!string.IsNullOrEmpty(data.Schema) && FieldsToLoadCodes != null && FieldsToLoadCodes.Count > 0)
            {
                var field = FieldsToLoadCodes.Where(x => x.Value != null && x.Value.Equals("Path")).FirstOrDefault();
                // With no Path entry, FirstOrDefault yields the default pair whose Value is null,
                // so nothing is written; the range check keeps the key inside Fields.
                if (field.Value != null && field.Key >= 0 && field.Key < Fields.Length)
                    Fields[field.Key] = data.Schema;
            }
        }
    }
}
