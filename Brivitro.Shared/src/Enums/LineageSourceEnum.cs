/*
 * Translates lineage source kinds to and from upper-case string codes through two
 * expression-bodied switches that share one set of private constants. TypeToString maps each named
 * member except Unknown to its code and gives null otherwise, while StringToType performs the
 * reverse lookup and falls back to Unknown. A value therefore round-trips through both methods
 * unchanged, and Unknown also survives the trip because its null string maps back to Unknown.
 * Adding a source means adding an enum member, a constant and an arm in each switch, or the new
 * member will be written as null and read back as Unknown.
 */
namespace Brivitro.Shared.Enums
{
    public class LineageSourceEnum
    {
        /// <summary>
        /// Members carry implicit ordinals starting with Unknown = 0 and ending with File = 31, so
        /// inserting a member anywhere but the end renumbers every member after it.
        /// </summary>
        public enum LineageSource
        {
            /// <summary>
            /// Unknown has no string code; it is what unrecognised, mis-cased or null text becomes
            /// in StringToType.
            /// </summary>
            Unknown,
            Parser,
            Materialization,
            External,
            Dimensions,
            DataSources,
            Package,
            AccessHistory,
            Pipeline,
            CopyInto,
            Stream,
            DynamicTables,
            Stage,
            LinkedSources,
            ModelNode,
            DataFlows,
            Measures,
            DataSets,
            Reports,
            Dashboards,
            AtlasModel,
            Forms,
            ImportStructure,
            Visualizations,
            Partitions,
            InterfaceTables,
            Cubes,
            API,
            Synonym,
            OpenLineage,
            Table,
            File
        }

        /// <summary>
        /// The constants are private, so callers can only reach these codes through TypeToString
        /// and StringToType; each code must be unique because StringToType matches on them.
        /// </summary>
        private const string PARSER_SOURCE = "PARSER";
        private const string MATERIALIZATION_SOURCE = "MATERIALIZATION";
        private const string EXTERNAL_SOURCE = "EXTERNAL";
        private const string DIMENSIONS_SOURCE = "DIMENSIONS";
        private const string DATA_SOURCES_SOURCE = "DATA_SOURCES";
        private const string PACKAGE_SOURCE = "PACKAGE";
        private const string ACCESS_HISTORY_SOURCE = "ACCESS_HISTORY";
        private const string PIPELINE_SOURCE = "PIPELINE";
        private const string COPY_INTO_SOURCE = "COPY_INTO";
        private const string STREAM_SOURCE = "STREAM";
        private const string DYNAMIC_TABLES_SOURCE = "DYNAMIC_TABLES";
        private const string STAGE_SOURCE = "STAGE";
        private const string LINKED_SOURCES_SOURCE = "LINKED_SOURCES";
        private const string MODEL_NODE_SOURCE = "MODEL_NODE";
        private const string DATA_FLOWS_SOURCE = "DATA_FLOWS";
        private const string MEASURES_SOURCE = "MEASURES";
        private const string DATA_SETS_SOURCE = "DATA_SETS";
        private const string REPORTS_SOURCE = "REPORTS";
        private const string DASHBOARDS_SOURCE = "DASHBOARDS";
        private const string ATLAS_MODEL_SOURCE = "ATLAS_MODEL";
        private const string FORMS_SOURCE = "FORMS";
        private const string IMPORT_STRUCTURE_SOURCE = "IMPORT_STRUCTURE";
        /// <summary>
        /// The code uses the "VISUALISATIONS" spelling while the enum member is Visualizations, so
        /// text must use this spelling to parse back to that member.
        /// </summary>
        private const string VISUALISATIONS_SOURCE = "VISUALISATIONS";
        private const string PARTITIONS_SOURCE = "PARTITIONS";
        private const string INTERFACE_TABLES_SOURCE = "INTERFACE_TABLES";
        private const string CUBES_SOURCE = "CUBES";
        private const string API_SOURCE = "API";
        /// <summary>
        /// From here the constant names drop the _SOURCE suffix, but they are used in both switches
        /// exactly like the ones above.
        /// </summary>
        private const string SYNONYM = "SYNONYM";
        private const string OPEN_LINEAGE= "OPEN_LINEAGE";
        private const string TABLE = "TABLE";
        private const string FILE = "FILE";

        /// <summary>
        /// A null argument, Unknown, or any cast value outside the named members falls to the
        /// discard arm and returns null.
        /// </summary>
        public static string TypeToString(LineageSource? lineageSource) => lineageSource switch
        {
            LineageSource.Parser => PARSER_SOURCE,
            LineageSource.Materialization => MATERIALIZATION_SOURCE,
            LineageSource.External => EXTERNAL_SOURCE,
            LineageSource.Dimensions => DIMENSIONS_SOURCE,
            LineageSource.DataSources => DATA_SOURCES_SOURCE,
            LineageSource.Package => PACKAGE_SOURCE,
            LineageSource.AccessHistory => ACCESS_HISTORY_SOURCE,
            LineageSource.Pipeline => PIPELINE_SOURCE,
            LineageSource.CopyInto => COPY_INTO_SOURCE,
            LineageSource.Stream => STREAM_SOURCE,
            LineageSource.DynamicTables => DYNAMIC_TABLES_SOURCE,
            LineageSource.Stage => STAGE_SOURCE,
            LineageSource.LinkedSources => LINKED_SOURCES_SOURCE,
            LineageSource.ModelNode => MODEL_NODE_SOURCE,
            LineageSource.DataFlows => DATA_FLOWS_SOURCE,
            LineageSource.Measures => MEASURES_SOURCE,
            LineageSource.DataSets => DATA_SETS_SOURCE,
            LineageSource.Reports => REPORTS_SOURCE,
            LineageSource.Dashboards => DASHBOARDS_SOURCE,
            LineageSource.AtlasModel => ATLAS_MODEL_SOURCE,
            LineageSource.Forms => FORMS_SOURCE,
            LineageSource.ImportStructure => IMPORT_STRUCTURE_SOURCE,
            LineageSource.Visualizations => VISUALISATIONS_SOURCE,
            LineageSource.Partitions => PARTITIONS_SOURCE,
            LineageSource.InterfaceTables => INTERFACE_TABLES_SOURCE,
            LineageSource.Cubes => CUBES_SOURCE,
            LineageSource.API => API_SOURCE,
            LineageSource.Synonym => SYNONYM,
            LineageSource.OpenLineage => OPEN_LINEAGE,
            LineageSource.Table => TABLE,
            LineageSource.File => FILE,
            _ => null,
        };

        /// <summary>
        /// Matching is exact and case-sensitive, so "parser" or " PARSER" yields Unknown rather
        /// than Parser; null also yields Unknown, and no input throws.
        /// </summary>
        public static LineageSource StringToType(string lineageSource) => lineageSource switch
        {
            PARSER_SOURCE => LineageSource.Parser,
            MATERIALIZATION_SOURCE => LineageSource.Materialization,
            EXTERNAL_SOURCE => LineageSource.External,
            DIMENSIONS_SOURCE => LineageSource.Dimensions,
            DATA_SOURCES_SOURCE => LineageSource.DataSources,
            PACKAGE_SOURCE => LineageSource.Package,
            ACCESS_HISTORY_SOURCE => LineageSource.AccessHistory,
            PIPELINE_SOURCE => LineageSource.Pipeline,
            COPY_INTO_SOURCE => LineageSource.CopyInto,
            STREAM_SOURCE => LineageSource.Stream,
            DYNAMIC_TABLES_SOURCE => LineageSource.DynamicTables,
            STAGE_SOURCE => LineageSource.Stage,
            LINKED_SOURCES_SOURCE => LineageSource.LinkedSources,
            MODEL_NODE_SOURCE => LineageSource.ModelNode,
            DATA_FLOWS_SOURCE => LineageSource.DataFlows,
            MEASURES_SOURCE => LineageSource.Measures,
            DATA_SETS_SOURCE => LineageSource.DataSets,
            REPORTS_SOURCE => LineageSource.Reports,
            DASHBOARDS_SOURCE => LineageSource.Dashboards,
            ATLAS_MODEL_SOURCE => LineageSource.AtlasModel,
            FORMS_SOURCE => LineageSource.Forms,
            IMPORT_STRUCTURE_SOURCE => LineageSource.ImportStructure,
            VISUALISATIONS_SOURCE => LineageSource.Visualizations,
            PARTITIONS_SOURCE => LineageSource.Partitions,
            INTERFACE_TABLES_SOURCE => LineageSource.InterfaceTables,
            CUBES_SOURCE => LineageSource.Cubes,
            API_SOURCE => LineageSource.API,
            SYNONYM => LineageSource.Synonym,
            OPEN_LINEAGE => LineageSource.OpenLineage,
            TABLE => LineageSource.Table,
            FILE => LineageSource.File,
            _ => LineageSource.Unknown,
        };
    }
}
