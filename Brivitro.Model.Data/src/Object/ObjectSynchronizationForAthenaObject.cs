/*
 * Fills the shared synchronization fields for an Athena object, either from a string-keyed map or
 * from explicit arguments.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForAthenaObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForAthenaObject() : base() { }
        /// <summary>
        /// DatabaseName is set here because the map-based Initialize never assigns it.
        /// </summary>
        public ObjectSynchronizationForAthenaObject(Dictionary<string, string> data, string databaseName)
        {
            DatabaseName = databaseName;
            Initialize(data);
        }

        /// <summary>
        /// Every key must be present or the indexer throws KeyNotFoundException; name, type and
        /// subtype must also be non-null, while a null definition or description stays null. Schema
        /// is always cleared.
        /// </summary>
        public void Initialize(Dictionary<string, string> data)
        {
            Name = data["name"].ToString();
            Type = data["type"].ToString();
            Subtype = data["subtype"].ToString();
            Definition = data["definition"]?.ToString();
            Description = data["description"]?.ToString();
            Schema = string.Empty;
        }

        /// <summary>
        /// Copies every argument, then calls base initialization as the final step.
        /// </summary>
        public void Initialize(string name, string schema, string databaseName, string type, string subtype, string description, string definition, System.DateTime? createDate, System.DateTime? modifyDate, string functionType, string language)
        {
            Name = name;
            Schema = schema;
            DatabaseName = databaseName;
            Type = type;
            Subtype = subtype;
            Description = description;
            Definition = definition;
            CreateDate = createDate;
            ModifyDate = modifyDate;
            FunctionType = functionType;
            Language = language;
            base.Initialize();
        }

    }
}
