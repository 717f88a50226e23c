/*
 * Describes one dependency between a referencing entity and the entity it references. Each side is
 * identified by server, database, schema and name. Unless set otherwise, the referencing side is
 * typed "VIEW" and the referenced side "TABLE".
 */
namespace Brivitro.Model.Data.MongoDB
{
    public class MongoDBDependency
    {

        public string ReferencingServer { get; set; }
        public string ReferencingSchemaName { get; set; }
        public string ReferencingDatabaseName { get; set; }
        public string ReferencingEntityName { get; set; }
        public string ReferencingType { get; set; } = "VIEW";
        public string ReferencedServer { get; set; }
        public string ReferencedDatabaseName { get; set; }
        public string ReferencedSchemaName { get; set; }
        public string ReferencedEntityName { get; set; }
        public string ReferencedType { get; set; } = "TABLE";
        /// <summary>
        /// These flags are strings rather than booleans, so their text is whatever the filler
        /// assigns.
        /// </summary>
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
        public string DependencyType { get; set; }
    }
}
