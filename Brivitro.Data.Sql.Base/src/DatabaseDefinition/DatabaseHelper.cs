/*
 * Lists the database objects by name together with the column that identifies each row, as shared
 * DatabaseObjectDefinition instances reached through DatabaseHelper.Objects. The fields are static
 * readonly and built once when Objects is initialized, and a definition's names have private
 * setters, so every user sees the same fixed pairs. The id column cannot always be formed from the
 * object name, because several entries use a plain id, key or guid column or shorten the name, so
 * code should read IdColumnName rather than derive it.
 */
namespace Brivitro.Data.Sql.Base.DatabaseDefinition
{
    /// <summary>
    /// Has no members of its own beyond the nested Objects class, which it only groups under the
    /// DatabaseHelper.Objects path.
    /// </summary>
    public sealed class DatabaseHelper
    {
        public sealed class Objects
        {
            /// <summary>
            /// database_id is also the id column the 5.1 upgrade reads from documentation rows and
            /// binds when it writes their search text.
            /// </summary>
            public static readonly DatabaseObjectDefinition Databases = new DatabaseObjectDefinition("databases", "database_id");
            public static readonly DatabaseObjectDefinition Modules = new DatabaseObjectDefinition("modules", "module_id");
            /// <summary>
            /// The ERD entries drop the erd_ prefix from their id columns: erd_nodes uses node_id,
            /// erd_links uses link_id and erd_post_its uses post_it_id.
            /// </summary>
            public static readonly DatabaseObjectDefinition ErdNodes = new DatabaseObjectDefinition("erd_nodes", "node_id");
            public static readonly DatabaseObjectDefinition ErdNodesColumns = new DatabaseObjectDefinition("erd_nodes_columns", "node_column_id");
            public static readonly DatabaseObjectDefinition ErdLinks = new DatabaseObjectDefinition("erd_links", "link_id");
            public static readonly DatabaseObjectDefinition ErdPostIts = new DatabaseObjectDefinition("erd_post_its", "post_it_id");
            public static readonly DatabaseObjectDefinition Tables = new DatabaseObjectDefinition("tables", "table_id");
            /// <summary>
            /// Link entries such as tables_modules and procedures_modules still get one id column
            /// of their own, since a definition holds only a single column name.
            /// </summary>
            public static readonly DatabaseObjectDefinition TablesModules = new DatabaseObjectDefinition("tables_modules", "table_module_id");
            public static readonly DatabaseObjectDefinition Columns = new DatabaseObjectDefinition("columns", "column_id");
            public static readonly DatabaseObjectDefinition TablesRelations = new DatabaseObjectDefinition("tables_relations", "table_relation_id");
            public static readonly DatabaseObjectDefinition TablesRelationsColumns = new DatabaseObjectDefinition("tables_relations_columns", "table_relation_column_id");
            public static readonly DatabaseObjectDefinition UniqueConstraints = new DatabaseObjectDefinition("unique_constraints", "unique_constraint_id");
            public static readonly DatabaseObjectDefinition UniqueConstraintsColumns = new DatabaseObjectDefinition("unique_constraints_columns", "unique_constraint_column_id");
            public static readonly DatabaseObjectDefinition Triggers = new DatabaseObjectDefinition("triggers", "trigger_id");
            public static readonly DatabaseObjectDefinition Procedures = new DatabaseObjectDefinition("procedures", "procedure_id");
            public static readonly DatabaseObjectDefinition ProceduresModules = new DatabaseObjectDefinition("procedures_modules", "procedure_module_id");
            public static readonly DatabaseObjectDefinition Parameters = new DatabaseObjectDefinition("parameters", "parameter_id");
            public static readonly DatabaseObjectDefinition IgnoredObjects = new DatabaseObjectDefinition("ignored_objects", "ignored_object_id");
            public static readonly DatabaseObjectDefinition Dependencies = new DatabaseObjectDefinition("dependencies", "dependency_id");
            /// <summary>
            /// The id column keeps the plural descriptions (dependency_descriptions_id), so it is
            /// not the singular of the object name.
            /// </summary>
            public static readonly DatabaseObjectDefinition DependenciesDescriptions = new DatabaseObjectDefinition("dependencies_descriptions", "dependency_descriptions_id");
            public static readonly DatabaseObjectDefinition Licenses = new DatabaseObjectDefinition("licenses", "license_id");
            /// <summary>
            /// The version table keys on version_entry_id, and inside Objects the simple name
            /// Version resolves to this field rather than to any type of that name.
            /// </summary>
            public static readonly DatabaseObjectDefinition Version = new DatabaseObjectDefinition("version", "version_entry_id");
            public static readonly DatabaseObjectDefinition CustomFields = new DatabaseObjectDefinition("custom_fields", "custom_field_id");
            /// <summary>
            /// Unlike custom_fields, this object keys on a plain id column.
            /// </summary>
            public static readonly DatabaseObjectDefinition CustomFieldsValues = new DatabaseObjectDefinition("custom_fields_values", "id");
            public static readonly DatabaseObjectDefinition CustomFieldClasses = new DatabaseObjectDefinition("custom_field_classes", "custom_field_class_id");
            public static readonly DatabaseObjectDefinition DocumentationCustomFields = new DatabaseObjectDefinition("documentation_custom_fields", "documentation_custom_field_id");
            /// <summary>
            /// Both names are guid, and inside Objects the simple name Guid means this field, so
            /// the System.Guid type must be written with its namespace there.
            /// </summary>
            public static readonly DatabaseObjectDefinition Guid = new DatabaseObjectDefinition("guid", "guid");
            public static readonly DatabaseObjectDefinition UserConnections = new DatabaseObjectDefinition("user_connections", "connection_id");
            public static readonly DatabaseObjectDefinition Datatypes = new DatabaseObjectDefinition("datatypes", "datatype_id");
            /// <summary>
            /// From here to ParametersChanges every entry keys on a plain id, so several objects
            /// share that column name and only ObjectName tells them apart.
            /// </summary>
            public static readonly DatabaseObjectDefinition SchemaUpdates = new DatabaseObjectDefinition("schema_updates", "id");
            public static readonly DatabaseObjectDefinition TablesChanges = new DatabaseObjectDefinition("tables_changes", "id");
            public static readonly DatabaseObjectDefinition ColumnsChanges = new DatabaseObjectDefinition("columns_changes", "id");
            /// <summary>
            /// The field drops the Tables prefix that the object name tables_relations_changes
            /// keeps.
            /// </summary>
            public static readonly DatabaseObjectDefinition RelationsChanges = new DatabaseObjectDefinition("tables_relations_changes", "id");
            public static readonly DatabaseObjectDefinition RelationsColumnsChanges = new DatabaseObjectDefinition("tables_relations_columns_changes", "id");
            public static readonly DatabaseObjectDefinition UniqueConstraintsChanges = new DatabaseObjectDefinition("unique_constraints_changes", "id");
            public static readonly DatabaseObjectDefinition UniqueConstraintsColumnsChanges = new DatabaseObjectDefinition("unique_constraints_columns_changes", "id");
            public static readonly DatabaseObjectDefinition TriggersChanges = new DatabaseObjectDefinition("triggers_changes", "id");
            /// <summary>
            /// The field name is singular while the object is procedures_changes.
            /// </summary>
            public static readonly DatabaseObjectDefinition ProcedureChanges = new DatabaseObjectDefinition("procedures_changes", "id");
            public static readonly DatabaseObjectDefinition ParametersChanges = new DatabaseObjectDefinition("parameters_changes", "id");
            /// <summary>
            /// Glossary id columns are shortened to term_type_id, term_id and mapping_id, and for
            /// relationship types to only type_id.
            /// </summary>
            public static readonly DatabaseObjectDefinition GlossaryTermTypes = new DatabaseObjectDefinition("glossary_term_types", "term_type_id");
            public static readonly DatabaseObjectDefinition GlossaryTerms = new DatabaseObjectDefinition("glossary_terms", "term_id");
            public static readonly DatabaseObjectDefinition GlossaryMappings = new DatabaseObjectDefinition("glossary_mappings", "mapping_id");
            public static readonly DatabaseObjectDefinition GlossaryTermRelationshipTypes = new DatabaseObjectDefinition("glossary_term_relationship_types", "type_id");
            public static readonly DatabaseObjectDefinition GlossaryTermRelationships = new DatabaseObjectDefinition("glossary_term_relationships", "relationship_id");
            /// <summary>
            /// The classificator entries, by contrast, keep the full singular name in their ids.
            /// </summary>
            public static readonly DatabaseObjectDefinition Classificators = new DatabaseObjectDefinition("classificators", "classificator_id");
            public static readonly DatabaseObjectDefinition ClassificatorRules = new DatabaseObjectDefinition("classificator_rules", "classificator_rule_id");
            public static readonly DatabaseObjectDefinition ClassificatorMasks = new DatabaseObjectDefinition("classificator_masks", "classificator_mask_id");
            /// <summary>
            /// The id is value_id, not column_value_id.
            /// </summary>
            public static readonly DatabaseObjectDefinition ColumnValues = new DatabaseObjectDefinition("column_values", "value_id");
            public static readonly DatabaseObjectDefinition TablesStats = new DatabaseObjectDefinition("tables_stats", "table_stat_id");
            /// <summary>
            /// The id column is named key, and KEY is a reserved word in SQL Server and MySQL, so
            /// statements built from IdColumnName may need to quote it.
            /// </summary>
            public static readonly DatabaseObjectDefinition Configuration = new DatabaseObjectDefinition("configuration", "key");
            public static readonly DatabaseObjectDefinition Sessions = new DatabaseObjectDefinition("sessions", "session_id");
            /// <summary>
            /// The data_ prefix is dropped for processes and flows (process_id, flow_id) but kept
            /// for data_columns_flows.
            /// </summary>
            public static readonly DatabaseObjectDefinition DataProcesses = new DatabaseObjectDefinition("data_processes", "process_id");
            public static readonly DatabaseObjectDefinition DataFlows = new DatabaseObjectDefinition("data_flows", "flow_id");
            public static readonly DatabaseObjectDefinition DataColumnsFlows = new DatabaseObjectDefinition("data_columns_flows", "data_columns_flow_id");
            public static readonly DatabaseObjectDefinition ChangesHistory = new DatabaseObjectDefinition("changes_history", "changes_history_id");
        }
    }
}
