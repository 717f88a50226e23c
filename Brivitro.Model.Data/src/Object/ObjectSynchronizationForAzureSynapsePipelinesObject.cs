/*
 * Builds a synchronized object from a Synapse pipeline object; the pipeline's Path goes into the
 * custom field slot coded Path when one is configured.
 */
using Brivitro.Model.Data.AzureSynapsePipelines;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForAzureSynapsePipelinesObject : ObjectSynchronizationObject, IInitializable
    {
        /// <summary>
        /// The codes map is assigned first because Initialize reads it after base initialization.
        /// </summary>
        public ObjectSynchronizationForAzureSynapsePipelinesObject(SynapsePipelineObject data, Dictionary<int, string> fieldsToLoadCodes, string databaseName)
        {
            FieldsToLoadCodes = fieldsToLoadCodes;
            DatabaseName = databaseName;
            Initialize(data);
        }
        public void Initialize(SynapsePipelineObject data)
        {
            Name = data.Name;
            Schema = string.Empty;
            Type = data.Type;
            Subtype = data.Subtype;
            Description = data.Description;
            // Definition and both dates are reset rather than read from the pipeline object.
            Definition = null;
            ModifyDate = default;
            CreateDate = default;
            FunctionType = null;
            base.Initialize();
            if (!string.IsNullOrEmpty(data.Path) && FieldsToLoadCodes != null && FieldsToLoadCodes.Count > 0)
            {
                var field = FieldsToLoadCodes.Where(x => x.Value != null && x.Value.Equals("Path")).FirstOrDefault();
                // A missing Path code gives the default pair with a null Value, which skips the
                // write; out-of-range keys are skipped too.
                if (field.Value != null && field.Key >= 0 && field.Key < Fields.Length)
                    Fields[field.Key] = data.Path;
            }
        }
    }
}
