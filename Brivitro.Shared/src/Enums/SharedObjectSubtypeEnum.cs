/*
 * Converts object subtypes to and from text codes and display labels, and records which subtypes
 * belong to each main object type. TypeToString and StringToType convert between the enum and
 * upper-case underscore codes. TypeToStringForSingle and its lower-case and settings variants
 * produce readable labels instead. Both writers pick a branch by main type first and fall back to
 * the main type's own string from SharedObjectTypeEnum when no subtype matches. The classTypeMap
 * dictionary lists the subtypes of each main type: GetSubtypes copies it, GetListOfSubtypesString
 * quotes, joins and caches its codes, and IsSubtype checks a code against it. GetDefaultByMainType
 * supplies the subtype assumed when a code is not recognised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Every member is static, so the lists, the nested enum and the conversions are all reached
    /// through the class itself and share the static tables below.
    /// </summary>
    public class SharedObjectSubtypeEnum
    {
        /// <summary>
        /// Builds a new array on every read, so no two reads return the same instance. It holds
        /// exactly the thirty subtypes that the Column branches of TypeToString and
        /// TypeToStringForSingle recognise. ObjectType.Column has no classTypeMap entry, so this
        /// property is the only list of column subtypes here. Adding a column subtype means
        /// changing this list and both branches together.
        /// </summary>
        public static IEnumerable<ObjectSubtype> ColumnSubtypes { 
            get {
                return new[] { ObjectSubtype.Column, ObjectSubtype.Field, ObjectSubtype.Attribute, ObjectSubtype.Computed, ObjectSubtype.UserType,
                                                                                               ObjectSubtype.ColumnFamily, ObjectSubtype.Object, ObjectSubtype.Document,
                                                                                               ObjectSubtype.Array, ObjectSubtype.Map, ObjectSubtype.Set, ObjectSubtype.ObjectArray, ObjectSubtype.DocumentArray,
                                                                                               ObjectSubtype.Id, ObjectSubtype.System, ObjectSubtype.Custom, ObjectSubtype.Hierarchy, ObjectSubtype.Measure, ObjectSubtype.MesureGroup,
                                                                                               ObjectSubtype.CalculatedMeasure, ObjectSubtype.Kpi, ObjectSubtype.Dimension, ObjectSubtype.Folder, ObjectSubtype.HierarchyLevel,
                                                                                               ObjectSubtype.Mixed, ObjectSubtype.TableColumn, ObjectSubtype.Sheet, ObjectSubtype.Chart, ObjectSubtype.Visual, ObjectSubtype.Dashboard };
            } 
        }

        /// <summary>
        /// Lists the subtypes that the Trigger branch of TypeToString recognises.
        /// ObjectType.Trigger has no classTypeMap entry, so GetSubtypes returns an empty list for
        /// it and its subtypes are listed only here. TypeToStringForSingle has no CLRTrigger case
        /// under Trigger, so that pair gets the Trigger main-type label.
        /// </summary>
        public static IEnumerable<ObjectSubtype> TriggerSubtypes
        {
            get
            {
                return new[] { ObjectSubtype.Trigger, ObjectSubtype.CLRTrigger, ObjectSubtype.Rule };
            }
        }

        /// <summary>
        /// Members take implicit sequential values starting at zero, so None is the default of an
        /// unset field. Inserting a member anywhere but the end changes the numeric value of every
        /// member after it. Several members are valid under more than one main type, and each
        /// conversion method decides the text from the main type passed with the subtype.
        /// </summary>
        public enum ObjectSubtype
        {
            /// <summary>
            /// StringToType returns this for a null main type, and GetDefaultByMainType returns it
            /// for null and unlisted main types. No string conversion has a case for it, so it
            /// always reaches the main type's fallback string.
            /// </summary>
            None,
            Table,
            ExternalTable,
            ForeignTable,
            FileTable,
            /// <summary>
            /// StringToType reads GRAPH_TABLE into this member. Under ObjectType.Table, however,
            /// TypeToString writes it as the plain table code, so TypeToString never produces
            /// GRAPH_TABLE.
            /// </summary>
            GraphTable,
            SystemVersionedTable,
            HistoryTable,
            /// <summary>
            /// Used under ObjectType.Table, where it is written as the plain table code. Under
            /// ObjectType.SearchIndex it is the only mapped subtype and the default.
            /// </summary>
            SearchIndex, 
            Collection,
            Entity,
            /// <summary>
            /// Valid under three main types: Table, where it collapses to the table code; Column,
            /// where it is written DIMENSION; and Dimension itself, where it is the only subtype.
            /// </summary>
            Dimension,
            FlatFile,
            /// <summary>
            /// Appears under both Table and Column, and both branches write it as OBJECT.
            /// StringToType maps OBJECT back here whatever main type is given.
            /// </summary>
            Object,
            StandardObject,
            CustomObject,
            ExternalObject,
            View,
            MaterializedView,
            EditioningView,
            IndexedView,
            NamedQuery,
            Projection,
            Procedure,
            Package,
            CLRProcedure,
            ExtendedProcedure,
            Function,
            CLRFunction,
            Trigger,
            Rule,
            /// <summary>
            /// Recognised under both Procedure and Trigger, giving CLR_TRIGGER in each.
            /// classTypeMap lists it under Procedure only, and TypeToStringForSingle labels it only
            /// under Procedure.
            /// </summary>
            CLRTrigger,
            Column,
            Field,
            Attribute,
            Computed,
            ColumnFamily,
            /// <summary>
            /// No TypeToString branch names this member. Under ObjectType.Structure it reaches that
            /// branch's final else and is written STRUCTURE, which StringToType reads back to this
            /// member.
            /// </summary>
            Structure,
            Document,
            Array,
            Map,
            Set,
            ObjectArray,
            DocumentArray,
            Id,
            System,
            Custom,
            Hierarchy,
            Measure,
            /// <summary>
            /// The member name is used as it stands. TypeToString writes it as MEASURE_GROUP and
            /// StringToType maps MEASURE_GROUP back to it, so renaming the member leaves its text
            /// code unchanged.
            /// </summary>
            MesureGroup,
            CalculatedMeasure,
            Kpi,
            Folder,
            /// <summary>
            /// TypeToStringForSingle labels this subtype just Level, so the label alone does not
            /// identify it.
            /// </summary>
            HierarchyLevel,
            Mixed,
            Csv,
            /// <summary>
            /// Under ObjectType.Column its display label is Table, while its code is TABLE_COLUMN.
            /// </summary>
            TableColumn,
            Sheet,
            Chart,
            Visual,
            Json,
            Xml,
            AvroRecord,
            Orc,
            Parquet,
            DelimitedText,
            Directory,
            Cdm,
            DeltaLake,
            Perspective,
            ExcelTable,
            Program,
            Form,
            /// <summary>
            /// Written FORM_LEGACY under Procedure but labelled simply Form by
            /// TypeToStringForSingle.
            /// </summary>
            FormLegacy,
            OraclePackageProcedure,
            OraclePackageFunction,
            /// <summary>
            /// Ephemeral, Incremental and Snapshot are written and parsed through the three string
            /// constants below rather than literals.
            /// </summary>
            Ephemeral,
            Incremental,
            Snapshot,
            Report,
            SqlQuery,
            Pipeline,
            ExternalFunction,
            API,
            AppList,
            Cube,
            Dashboard,
            /// <summary>
            /// Valid under Column and DataType, and both write USER_TYPE. The labels differ:
            /// User-defined data type under Column and User-defined type under DataType.
            /// </summary>
            UserType,
            Dataset,
            EtlPackage,
            GraphNodeTable,
            GraphEdgeTable,
            Job,
            Sequence,
            SqlScript,
            Topic,
            Visualization,
            Destination,
            /// <summary>
            /// Recognised under ObjectType.Source and also under GraphNode. classTypeMap lists it
            /// under Source only.
            /// </summary>
            Source,
            /// <summary>
            /// Recognised under both Structure and GraphNode, writing STAGE in each. StringToType
            /// maps STAGE here regardless of main type.
            /// </summary>
            Stage,
            PaginatedReport,
            PowerBiReport,
            TableauReport,
            SsrsReport,
            JobStep,
            DatasetTable,
            DynamicTable,
            Endpoint,
            /// <summary>
            /// Under Table it collapses to the table code. Under DataChangeTracking it is written
            /// TEMPORAL_TABLE and is that main type's default subtype.
            /// </summary>
            TemporalTable,
            Stream,
            List,
            IcebergTable,
            TableSynonym,
            ViewSynonym,
            ProcedureSynonym,
            FunctionSynonym,
            /// <summary>
            /// TypeToString recognises this subtype only under GraphNode, where it is written FACT.
            /// It has no classTypeMap entry and no TypeToStringForSingle case, so its label falls
            /// back to the GraphNode main-type label.
            /// </summary>
            Fact
        }

        /// <summary>
        /// These are constants because StringToType uses them as switch case labels, which must be
        /// compile-time constants. TypeToString returns the same constants, so the written and
        /// parsed codes for these three view subtypes cannot drift apart.
        /// </summary>
        public const string EPHEMERAL_VIEW_SUBTYPE = "EPHEMERAL";
        public const string INCREMENTAL_VIEW_SUBTYPE = "INCREMENTAL";
        public const string SNAPSHOT_VIEW_SUBTYPE = "SNAPSHOT";

        /// <summary>
        /// Turns a display label into code form by upper-casing it and replacing each whitespace
        /// character with one underscore. For example, Materialized view becomes MATERIALIZED_VIEW,
        /// and two spaces in a row give two underscores. Hyphens are kept, so System-versioned
        /// table gives SYSTEM-VERSIONED_TABLE, which is not the SYSTEM_VERSIONED_TABLE that
        /// TypeToString writes. ToUpper without arguments uses the current culture's casing rules.
        /// </summary>
        public static string DisplayStringToString(string input)
        {
            // Null and empty input both give String.Empty, so a null never comes back from this
            // method.
            if (String.IsNullOrEmpty(input)) return String.Empty;
            // The pattern matches any single whitespace character, including tabs and line breaks,
            // and the Regex is built anew on every call.
            Regex rg = new Regex(@"\s");
            return rg.Replace(input.ToUpper(), @"_");
        }

        /// <summary>
        /// Writes the upper-case code for a subtype, choosing first by main type and then by
        /// subtype, so one subtype can give different codes under different main types. A pair that
        /// no branch returns for falls to the last line and gets the main type's own code from
        /// SharedObjectTypeEnum; this includes a null subtype, since comparisons with null are
        /// false. For example, (View, Ephemeral) returns EPHEMERAL, while (View, Column) matches
        /// nothing and returns the View code.
        /// </summary>
        public static string TypeToString(ObjectType? mainType, ObjectSubtype? objectSubtype)
        {
            if (mainType == ObjectType.Table)
            {
                // These seven subtypes all collapse to the plain table code, so the written code
                // cannot tell them apart. Parsing it back cannot restore, for example, GraphTable
                // or Stream.
                if (objectSubtype == ObjectSubtype.Table || objectSubtype == ObjectSubtype.GraphTable || objectSubtype == ObjectSubtype.SearchIndex 
                    || objectSubtype == ObjectSubtype.Entity || objectSubtype == ObjectSubtype.Dimension || objectSubtype == ObjectSubtype.TemporalTable
                    || objectSubtype == ObjectSubtype.Stream)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Table);
                else if (objectSubtype == ObjectSubtype.ExternalTable)
                    return "EXTERNAL_TABLE";
                else if (objectSubtype == ObjectSubtype.ForeignTable)
                    return "FOREIGN_TABLE";
                else if (objectSubtype == ObjectSubtype.FileTable)
                    return "FILE_TABLE";
                else if (objectSubtype == ObjectSubtype.SystemVersionedTable)
                    return "SYSTEM_VERSIONED_TABLE";
                else if (objectSubtype == ObjectSubtype.HistoryTable)
                    return "HISTORY_TABLE";
                else if (objectSubtype == ObjectSubtype.Collection)
                    return "COLLECTION";
                else if (objectSubtype == ObjectSubtype.FlatFile)
                    return "FLAT_FILE";
                else if (objectSubtype == ObjectSubtype.Object)
                    return "OBJECT";
                else if (objectSubtype == ObjectSubtype.StandardObject)
                    return "STANDARD_OBJECT";
                else if (objectSubtype == ObjectSubtype.CustomObject)
                    return "CUSTOM_OBJECT";
                else if (objectSubtype == ObjectSubtype.ExternalObject)
                    return "EXTERNAL_OBJECT";
                else if (objectSubtype == ObjectSubtype.Endpoint)
                    return "ENDPOINT";
                else if (objectSubtype == ObjectSubtype.List)
                    return "LIST";
                else if (objectSubtype == ObjectSubtype.IcebergTable)
                    return "ICEBERG_TABLE";
                else if (objectSubtype == ObjectSubtype.TableSynonym)
                    return "TABLE_SYNONYM";
            }
            else if (mainType == ObjectType.View)
            {
                // The View subtype itself returns the shared View code. Ephemeral, Incremental and
                // Snapshot return the class constants, which keeps them identical to the case
                // labels in StringToType.
                if (objectSubtype == ObjectSubtype.View)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.View);
                else if (objectSubtype == ObjectSubtype.MaterializedView)
                    return "MATERIALIZED_VIEW";
                else if (objectSubtype == ObjectSubtype.EditioningView)
                    return "EDITIONING_VIEW";
                else if (objectSubtype == ObjectSubtype.IndexedView)
                    return "INDEXED_VIEW";
                else if (objectSubtype == ObjectSubtype.NamedQuery)
                    return "NAMED_QUERY";
                else if (objectSubtype == ObjectSubtype.Projection)
                    return "PROJECTION";
                else if (objectSubtype == ObjectSubtype.Perspective)
                    return "PERSPECTIVE";
                else if (objectSubtype == ObjectSubtype.Ephemeral)
                    return EPHEMERAL_VIEW_SUBTYPE;
                else if (objectSubtype == ObjectSubtype.Incremental)
                    return INCREMENTAL_VIEW_SUBTYPE;
                else if (objectSubtype == ObjectSubtype.Snapshot)
                    return SNAPSHOT_VIEW_SUBTYPE;
                else if (objectSubtype == ObjectSubtype.DynamicTable)
                    return "DYNAMIC_TABLE";
                else if (objectSubtype == ObjectSubtype.ViewSynonym)
                    return "VIEW_SYNONYM";
            }
            else if (mainType == ObjectType.Procedure)
            {
                // CLRTrigger is accepted here as well as under Trigger, with the same CLR_TRIGGER
                // code. FormLegacy is written FORM_LEGACY.
                if (objectSubtype == ObjectSubtype.Procedure)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Procedure);
                else if (objectSubtype == ObjectSubtype.CLRProcedure)
                    return "CLR_PROCEDURE";
                else if (objectSubtype == ObjectSubtype.ExtendedProcedure)
                    return "EXTENDED_PROCEDURE";
                else if (objectSubtype == ObjectSubtype.CLRTrigger)
                    return "CLR_TRIGGER";
                else if (objectSubtype == ObjectSubtype.FormLegacy)
                    return "FORM_LEGACY";
                else if (objectSubtype == ObjectSubtype.ProcedureSynonym)
                    return "PROCEDURE_SYNONYM";
            }
            else if (mainType == ObjectType.Function)
            {
                // Function returns the shared Function code. A null or unlisted subtype falls
                // through to the same Function code through the fallback.
                if (objectSubtype == ObjectSubtype.Function)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Function);
                else if (objectSubtype == ObjectSubtype.CLRFunction)
                    return "CLR_FUNCTION";
                else if (objectSubtype == ObjectSubtype.ExternalFunction)
                    return "EXTERNAL_FUNCTION";
                else if (objectSubtype == ObjectSubtype.FunctionSynonym)
                    return "FUNCTION_SYNONYM";
            }
            else if (mainType == ObjectType.Trigger)
            {
                // The three subtypes here are the ones in TriggerSubtypes. Any other subtype,
                // including null, gets the Trigger main-type code.
                if (objectSubtype == ObjectSubtype.Trigger)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Trigger);
                else if (objectSubtype == ObjectSubtype.Rule)
                    return "RULE";
                else if (objectSubtype == ObjectSubtype.CLRTrigger)
                    return "CLR_TRIGGER";
            }
            else if (mainType == ObjectType.Column)
            {
                // Covers exactly the thirty members of ColumnSubtypes. Column itself uses the
                // shared Column code and the rest use literals.
                if (objectSubtype == ObjectSubtype.Column)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Column);
                else if (objectSubtype == ObjectSubtype.Field)
                    return "FIELD";
                else if (objectSubtype == ObjectSubtype.Attribute)
                    return "ATTRIBUTE";
                else if (objectSubtype == ObjectSubtype.Computed)
                    return "COMPUTED";
                else if (objectSubtype == ObjectSubtype.UserType)
                    return "USER_TYPE";
                else if (objectSubtype == ObjectSubtype.ColumnFamily)
                    return "COLUMN_FAMILY";
                else if (objectSubtype == ObjectSubtype.Object)
                    return "OBJECT";
                else if (objectSubtype == ObjectSubtype.Document)
                    return "DOCUMENT";
                else if (objectSubtype == ObjectSubtype.Array)
                    return "ARRAY";
                else if (objectSubtype == ObjectSubtype.Map)
                    return "MAP";
                else if (objectSubtype == ObjectSubtype.Set)
                    return "SET";
                else if (objectSubtype == ObjectSubtype.ObjectArray)
                    return "OBJECT_ARRAY";
                else if (objectSubtype == ObjectSubtype.DocumentArray)
                    return "DOCUMENT_ARRAY";
                else if (objectSubtype == ObjectSubtype.Id)
                    return "ID";
                else if (objectSubtype == ObjectSubtype.System)
                    return "SYSTEM";
                else if (objectSubtype == ObjectSubtype.Custom)
                    return "CUSTOM";
                else if (objectSubtype == ObjectSubtype.Hierarchy)
                    return "HIERARCHY";
                else if (objectSubtype == ObjectSubtype.Measure)
                    return "MEASURE";
                else if (objectSubtype == ObjectSubtype.MesureGroup)
                    return "MEASURE_GROUP";
                else if (objectSubtype == ObjectSubtype.CalculatedMeasure)
                    return "CALCULATED_MEASURE";
                else if (objectSubtype == ObjectSubtype.Kpi)
                    return "KPI";
                else if (objectSubtype == ObjectSubtype.Dimension)
                    return "DIMENSION";
                else if (objectSubtype == ObjectSubtype.Folder)
                    return "FOLDER";
                else if (objectSubtype == ObjectSubtype.HierarchyLevel)
                    return "HIERARCHY_LEVEL";
                else if (objectSubtype == ObjectSubtype.Mixed)
                    return "MIXED";
                else if (objectSubtype == ObjectSubtype.TableColumn)
                    return "TABLE_COLUMN";
                else if (objectSubtype == ObjectSubtype.Sheet)
                    return "SHEET";
                else if (objectSubtype == ObjectSubtype.Chart)
                    return "CHART";
                else if (objectSubtype == ObjectSubtype.Visual)
                    return "VISUAL";
                else if (objectSubtype == ObjectSubtype.Dashboard)
                    return "DASHBOARD";
            }
            else if (mainType == ObjectType.Structure)
            {
                // This branch and the Dataset branch are the only ones that return on every path.
                // Under Structure, a null subtype, Structure itself or any unlisted subtype such
                // as Table is written STRUCTURE and never reaches the fallback.
                if (objectSubtype == ObjectSubtype.FlatFile)
                    return "FLAT_FILE";
                else if (objectSubtype == ObjectSubtype.Csv)
                    return "CSV";
                else if (objectSubtype == ObjectSubtype.Json)
                    return "JSON";
                else if (objectSubtype == ObjectSubtype.Xml)
                    return "XML";
                else if (objectSubtype == ObjectSubtype.AvroRecord)
                    return "AVRO_RECORD";
                else if (objectSubtype == ObjectSubtype.Orc)
                    return "ORC";
                else if (objectSubtype == ObjectSubtype.ExcelTable)
                    return "EXCEL_TABLE";
                else if (objectSubtype == ObjectSubtype.Parquet)
                    return "PARQUET";
                else if (objectSubtype == ObjectSubtype.DelimitedText)
                    return "DELIMITED_TEXT";
                else if (objectSubtype == ObjectSubtype.Directory)
                    return "DIRECTORY";
                else if (objectSubtype == ObjectSubtype.Cdm)
                    return "CDM";
                else if (objectSubtype == ObjectSubtype.DeltaLake)
                    return "DELTA_LAKE";
                else if (objectSubtype == ObjectSubtype.Stage)
                    return "STAGE";
                else
                    return "STRUCTURE";
            }
            else if (mainType == ObjectType.Report)
            {
                // Report returns the shared Report code, and the four specific report kinds get
                // their own literals.
                if (objectSubtype == ObjectSubtype.Report)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Report);
                else if (objectSubtype == ObjectSubtype.PaginatedReport)
                    return "PAGINATED_REPORT";
                else if (objectSubtype == ObjectSubtype.PowerBiReport)
                    return "POWER_BI_REPORT";
                else if (objectSubtype == ObjectSubtype.TableauReport)
                    return "TABLEAU_REPORT";
                else if (objectSubtype == ObjectSubtype.SsrsReport)
                    return "SSRS_REPORT";
            }
            else if (mainType == ObjectType.SqlQuery)
            {
                // Here and in the other single-subtype branches that return the main type's code,
                // a non-matching subtype falls through and receives that same code from the
                // fallback. For these main types the subtype therefore never changes the result.
                if (objectSubtype == ObjectSubtype.SqlQuery)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.SqlQuery);
            }
            else if (mainType == ObjectType.API)
            {
                if (objectSubtype == ObjectSubtype.API)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.API);
            }
            else if (mainType == ObjectType.AppList)
            {
                if (objectSubtype == ObjectSubtype.AppList)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.AppList);
            }
            else if (mainType == ObjectType.Cube)
            {
                if (objectSubtype == ObjectSubtype.Cube)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Cube);
            }
            else if (mainType == ObjectType.Dashboard)
            {
                if (objectSubtype == ObjectSubtype.Dashboard)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Dashboard);
            }
            else if (mainType == ObjectType.DataType)
            {
                // Only UserType gets USER_TYPE. Any other subtype under DataType falls through to
                // the DataType code.
                if (objectSubtype == ObjectSubtype.UserType)
                    return "USER_TYPE";
            }
            else if (mainType == ObjectType.Dataset)
            {
                // Dataset and DatasetTable are checked first. Every other subtype, including null,
                // still returns inside this branch through the return that follows.
                if (objectSubtype == ObjectSubtype.Dataset)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Dataset);
                else if (objectSubtype == ObjectSubtype.DatasetTable)
                    return "DATASET_TABLE";
                // Gives the same result the fallback would, but makes every path of this branch
                // return here.
                return SharedObjectTypeEnum.TypeToString(ObjectType.Dataset);
            }
            else if (mainType == ObjectType.Destination)
            {
                if (objectSubtype == ObjectSubtype.Destination)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Destination);
            }
            else if (mainType == ObjectType.Dimension)
            {
                if (objectSubtype == ObjectSubtype.Dimension)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Dimension);
            }
            else if (mainType == ObjectType.Entity)
            {
                if (objectSubtype == ObjectSubtype.Entity)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Entity);
            }
            else if (mainType == ObjectType.ETLProgram)
            {
                // There is no generic ETL code. A null or other subtype gets the ETLProgram
                // main-type code from the fallback.
                if (objectSubtype == ObjectSubtype.Pipeline)
                    return "PIPELINE";
                else if (objectSubtype == ObjectSubtype.EtlPackage)
                    return "ETL_PACKAGE";
            }
            else if (mainType == ObjectType.Form)
            {
                if (objectSubtype == ObjectSubtype.Form)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Form);
            }
            else if (mainType == ObjectType.GraphEdge)
            {
                // Only GraphEdgeTable has its own code. Other subtypes get the GraphEdge main-type
                // code.
                if (objectSubtype == ObjectSubtype.GraphEdgeTable)
                    return "GRAPH_EDGE_TABLE";
            }
            else if (mainType == ObjectType.GraphNode)
            {
                // Accepts Source, Fact, Stage and View besides GraphNodeTable. classTypeMap lists
                // only GraphNodeTable under GraphNode, so IsSubtype answers false for the codes of
                // those four under a graph node type. Source and View borrow the codes of the
                // Source and View main types.
                if (objectSubtype == ObjectSubtype.GraphNodeTable)
                    return "GRAPH_NODE_TABLE";
                else if (objectSubtype == ObjectSubtype.Source)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Source);
				else if (objectSubtype == ObjectSubtype.Fact)
                    return "FACT";
                else if (objectSubtype == ObjectSubtype.Stage)
                    return "STAGE";
                else if (objectSubtype == ObjectSubtype.View)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.View);
            }
            else if (mainType == ObjectType.Job)
            {
                // JobStep is written JOB_STEP. Job and any unmatched subtype end with the Job
                // main-type code.
                if (objectSubtype == ObjectSubtype.Job)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Job);
                else if (objectSubtype == ObjectSubtype.JobStep)
                    return "JOB_STEP";
            }
            else if (mainType == ObjectType.Package)
            {
                // The two package member kinds have their own codes. Package itself uses the
                // shared Package code.
                if (objectSubtype == ObjectSubtype.Package)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Package);
                else if (objectSubtype == ObjectSubtype.OraclePackageProcedure)
                    return "ORACLE_PACKAGE_PROCEDURE";
                else if (objectSubtype == ObjectSubtype.OraclePackageFunction)
                    return "ORACLE_PACKAGE_FUNCTION";
            }
            else if (mainType == ObjectType.Program)
            {
                if (objectSubtype == ObjectSubtype.Program)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Program);
            }
            else if (mainType == ObjectType.SearchIndex)
            {
                if (objectSubtype == ObjectSubtype.SearchIndex)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.SearchIndex);
            }
            else if (mainType == ObjectType.Sequence)
            {
                if (objectSubtype == ObjectSubtype.Sequence)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Sequence);
            }
            else if (mainType == ObjectType.Source)
            {
                if (objectSubtype == ObjectSubtype.Source)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Source);
            }
            else if (mainType == ObjectType.SqlScript)
            {
                if (objectSubtype == ObjectSubtype.SqlScript)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.SqlScript);
            }
            else if (mainType == ObjectType.Topic)
            {
                if (objectSubtype == ObjectSubtype.Topic)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Topic);
            }
            else if (mainType == ObjectType.Visualization)
            {
                if (objectSubtype == ObjectSubtype.Visualization)
                    return SharedObjectTypeEnum.TypeToString(ObjectType.Visualization);
            }
            else if (mainType == ObjectType.DataChangeTracking)
            {
                // TemporalTable and Stream get their own codes here, although under Table they
                // collapse to the table code.
                if (objectSubtype == ObjectSubtype.TemporalTable)
                    return "TEMPORAL_TABLE";
                if (objectSubtype == ObjectSubtype.Stream)
                    return "STREAM";
            }

            // Reached by every pair that no branch returned for. A null main type is replaced by
            // ObjectType.UnresolvedEntity before the code lookup.
            return mainType == null ? SharedObjectTypeEnum.TypeToString(ObjectType.UnresolvedEntity) : SharedObjectTypeEnum.TypeToString(mainType);
        }

        /// <summary>
        /// Builds on the display label by lower-casing it and then turning each space into an
        /// underscore. (View, MaterializedView) gives Materialized view, then materialized_view.
        /// (Table, SystemVersionedTable) gives system-versioned_table, keeping the hyphen. The
        /// null-conditional operator passes a null label through as null instead of throwing.
        /// </summary>
        public static string TypeToStringForSettings(ObjectType? mainType, ObjectSubtype? objectType)
        {
            return TypeToStringForSingleLower(mainType, objectType)?.Replace(' ', '_');
        }


        /// <summary>
        /// Lower-cases the display label using the current culture's rules, since ToLower is called
        /// without arguments; CLR Stored procedure becomes clr stored procedure. A null label stays
        /// null.
        /// </summary>
        public static string TypeToStringForSingleLower(ObjectType? mainType, ObjectSubtype? objectType)
        {
            return TypeToStringForSingle(mainType, objectType)?.ToLower();
        }

        /// <summary>
        /// Mirrors TypeToString with readable labels and falls back the same way through
        /// SharedObjectTypeEnum.TypeToStringForSingle. The two methods do not match case for case.
        /// This one has no SqlQuery branch, its Trigger branch lacks CLRTrigger, its Structure
        /// branch has no closing else, and its GraphNode branch knows only GraphNodeTable, so those
        /// pairs take the main type's label. Labels also repeat, such as Flat file under both Table
        /// and Structure, so they are for display and cannot be parsed back.
        /// </summary>
        public static string TypeToStringForSingle(ObjectType? mainType, ObjectSubtype? objectSubtype)
        {
            if (mainType == ObjectType.Table)
            {
                // The same seven subtypes as in TypeToString collapse to the plain table label.
                if (objectSubtype == ObjectSubtype.Table || objectSubtype == ObjectSubtype.GraphTable || objectSubtype == ObjectSubtype.SearchIndex
                    || objectSubtype == ObjectSubtype.Entity || objectSubtype == ObjectSubtype.Dimension || objectSubtype == ObjectSubtype.TemporalTable
                    || objectSubtype == ObjectSubtype.Stream)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Table);
                else if (objectSubtype == ObjectSubtype.ExternalTable)
                    return "External table";
                else if (objectSubtype == ObjectSubtype.ForeignTable)
                    return "Foreign table";
                else if (objectSubtype == ObjectSubtype.FileTable)
                    return "File table";
                else if (objectSubtype == ObjectSubtype.SystemVersionedTable)
                    return "System-versioned table";
                else if (objectSubtype == ObjectSubtype.HistoryTable)
                    return "History table";
                else if (objectSubtype == ObjectSubtype.Collection)
                    return "Collection";
                else if (objectSubtype == ObjectSubtype.FlatFile)
                    return "Flat file";
                else if (objectSubtype == ObjectSubtype.Object)
                    return "Object";
                else if (objectSubtype == ObjectSubtype.StandardObject)
                    return "Standard object";
                else if (objectSubtype == ObjectSubtype.CustomObject)
                    return "Custom object";
                else if (objectSubtype == ObjectSubtype.ExternalObject)
                    return "External object";
                else if (objectSubtype == ObjectSubtype.Endpoint)
                    return "Endpoint";
                else if (objectSubtype == ObjectSubtype.List)
                    return "List";
                else if (objectSubtype == ObjectSubtype.IcebergTable)
                    return "Iceberg table";
                else if (objectSubtype == ObjectSubtype.TableSynonym)
                    return "Table synonym";
            }
            else if (mainType == ObjectType.View)
            {
                // The View subtype uses the shared View label, and the other view kinds get
                // sentence-case literals.
                if (objectSubtype == ObjectSubtype.View)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.View);
                else if (objectSubtype == ObjectSubtype.MaterializedView)
                    return "Materialized view";
                else if (objectSubtype == ObjectSubtype.EditioningView)
                    return "Editioning view";
                else if (objectSubtype == ObjectSubtype.IndexedView)
                    return "Indexed view";
                else if (objectSubtype == ObjectSubtype.NamedQuery)
                    return "Named query";
                else if (objectSubtype == ObjectSubtype.Projection)
                    return "Projection";
                else if (objectSubtype == ObjectSubtype.Perspective)
                    return "Perspective";
                else if (objectSubtype == ObjectSubtype.Ephemeral)
                    return "Ephemeral";
                else if (objectSubtype == ObjectSubtype.Incremental)
                    return "Incremental";
                else if (objectSubtype == ObjectSubtype.Snapshot)
                    return "Snapshot";
                else if (objectSubtype == ObjectSubtype.DynamicTable)
                    return "Dynamic table";
                else if (objectSubtype == ObjectSubtype.ViewSynonym)
                    return "View synonym";
            }
            else if (mainType == ObjectType.Procedure)
            {
                // CLR procedures are labelled CLR Stored procedure, and FormLegacy gets the plain
                // label Form.
                if (objectSubtype == ObjectSubtype.Procedure)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Procedure);
                else if (objectSubtype == ObjectSubtype.CLRProcedure)
                    return "CLR Stored procedure";
                else if (objectSubtype == ObjectSubtype.ExtendedProcedure)
                    return "Extended procedure";
                else if (objectSubtype == ObjectSubtype.CLRTrigger)
                    return "CLR Trigger";
                else if (objectSubtype == ObjectSubtype.FormLegacy)
                    return "Form";
                else if (objectSubtype == ObjectSubtype.ProcedureSynonym)
                    return "Procedure synonym";
            }
            else if (mainType == ObjectType.Function)
            {
                // The Function subtype uses the shared Function label. Any other unmatched subtype
                // falls through to that same label.
                if (objectSubtype == ObjectSubtype.Function)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Function);
                else if (objectSubtype == ObjectSubtype.CLRFunction)
                    return "CLR Function";
                else if (objectSubtype == ObjectSubtype.ExternalFunction)
                    return "External function";
                else if (objectSubtype == ObjectSubtype.FunctionSynonym)
                    return "Function synonym";
            }
            else if (mainType == ObjectType.Trigger)
            {
                // There is no CLRTrigger case here, unlike TypeToString, so (Trigger, CLRTrigger)
                // gets the Trigger main-type label rather than CLR Trigger.
                if (objectSubtype == ObjectSubtype.Trigger)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Trigger);
                else if (objectSubtype == ObjectSubtype.Rule)
                    return "Rule";
            }
            else if (mainType == ObjectType.Column)
            {
                // Column returns the literal Column here rather than the shared label for the
                // Column main type. HierarchyLevel is labelled Level and TableColumn is labelled
                // Table.
                if (objectSubtype == ObjectSubtype.Column)
                    return "Column";
                else if (objectSubtype == ObjectSubtype.Field)
                    return "Field";
                else if (objectSubtype == ObjectSubtype.Attribute)
                    return "Attribute";
                else if (objectSubtype == ObjectSubtype.Computed)
                    return "Computed";
                else if (objectSubtype == ObjectSubtype.UserType)
                    return "User-defined data type";
                else if (objectSubtype == ObjectSubtype.ColumnFamily)
                    return "Column family";
                else if (objectSubtype == ObjectSubtype.Object)
                    return "Object";
                else if (objectSubtype == ObjectSubtype.Document)
                    return "Document";
                else if (objectSubtype == ObjectSubtype.Array)
                    return "Array";
                else if (objectSubtype == ObjectSubtype.Map)
                    return "Map";
                else if (objectSubtype == ObjectSubtype.Set)
                    return "Set";
                else if (objectSubtype == ObjectSubtype.ObjectArray)
                    return "Object Array";
                else if (objectSubtype == ObjectSubtype.DocumentArray)
                    return "Document Array";
                else if (objectSubtype == ObjectSubtype.Id)
                    return "Id";
                else if (objectSubtype == ObjectSubtype.System)
                    return "System";
                else if (objectSubtype == ObjectSubtype.Custom)
                    return "Custom";
                else if (objectSubtype == ObjectSubtype.Hierarchy)
                    return "Hierarchy";
                else if (objectSubtype == ObjectSubtype.Measure)
                    return "Measure";
                else if (objectSubtype == ObjectSubtype.MesureGroup)
                    return "Measure Group";
                else if (objectSubtype == ObjectSubtype.CalculatedMeasure)
                    return "Calculated Measure";
                else if (objectSubtype == ObjectSubtype.Kpi)
                    return "KPI";
                else if (objectSubtype == ObjectSubtype.Dimension)
                    return "Dimension";
                else if (objectSubtype == ObjectSubtype.Folder)
                    return "Folder";
                else if (objectSubtype == ObjectSubtype.HierarchyLevel)
                    return "Level";
                else if (objectSubtype == ObjectSubtype.Mixed)
                    return "Mixed";
                else if (objectSubtype == ObjectSubtype.TableColumn)
                    return "Table";
                else if (objectSubtype == ObjectSubtype.Sheet)
                    return "Sheet";
                else if (objectSubtype == ObjectSubtype.Chart)
                    return "Chart";
                else if (objectSubtype == ObjectSubtype.Visual)
                    return "Visual";
                else if (objectSubtype == ObjectSubtype.Dashboard)
                    return "Dashboard";
            }
            else if (mainType == ObjectType.Structure)
            {
                // With no final else, a null subtype, Structure itself or any unlisted subtype
                // falls through to SharedObjectTypeEnum's label for ObjectType.Structure.
                // TypeToString writes STRUCTURE for the same pairs.
                if (objectSubtype == ObjectSubtype.FlatFile)
                    return "Flat file";
                else if (objectSubtype == ObjectSubtype.Csv)
                    return "CSV";
                else if (objectSubtype == ObjectSubtype.Json)
                    return "JSON";
                else if (objectSubtype == ObjectSubtype.Xml)
                    return "XML";
                else if (objectSubtype == ObjectSubtype.AvroRecord)
                    return "Avro Record";
                else if (objectSubtype == ObjectSubtype.Orc)
                    return "ORC";
                else if (objectSubtype == ObjectSubtype.ExcelTable)
                    return "Excel table";
                else if (objectSubtype == ObjectSubtype.Parquet)
                    return "Parquet";
                else if (objectSubtype == ObjectSubtype.DelimitedText)
                    return "Delimited text";
                else if (objectSubtype == ObjectSubtype.Directory)
                    return "Directory";
                else if (objectSubtype == ObjectSubtype.Cdm)
                    return "Common Data Model";
                else if (objectSubtype == ObjectSubtype.DeltaLake)
                    return "Delta Lake";
                else if (objectSubtype == ObjectSubtype.Stage)
                    return "Stage";
            }
            else if (mainType == ObjectType.Report)
            {
                // The Report subtype uses the shared Report label, and the four specific kinds get
                // literals naming their product or format.
                if (objectSubtype == ObjectSubtype.Report)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Report);
                else if (objectSubtype == ObjectSubtype.PaginatedReport)
                    return "Paginated Report";
                else if (objectSubtype == ObjectSubtype.PowerBiReport)
                    return "Power BI Report";
                else if (objectSubtype == ObjectSubtype.TableauReport)
                    return "Tableau Report";
                else if (objectSubtype == ObjectSubtype.SsrsReport)
                    return "SSRS Report";
            }
            else if (mainType == ObjectType.API)
            {
                if (objectSubtype == ObjectSubtype.API)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.API);
            }
            else if (mainType == ObjectType.AppList)
            {
                if (objectSubtype == ObjectSubtype.AppList)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.AppList);
            }
            else if (mainType == ObjectType.Cube)
            {
                if (objectSubtype == ObjectSubtype.Cube)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Cube);
            }
            else if (mainType == ObjectType.Dashboard)
            {
                if (objectSubtype == ObjectSubtype.Dashboard)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Dashboard);
            }
            else if (mainType == ObjectType.DataType)
            {
                // For the same subtype the Column branch returns User-defined data type, so the
                // label depends on the main type.
                if (objectSubtype == ObjectSubtype.UserType)
                    return "User-defined type";
            }
            else if (mainType == ObjectType.Dataset)
            {
                if (objectSubtype == ObjectSubtype.Dataset)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Dataset);
                else if (objectSubtype == ObjectSubtype.DatasetTable)
                    return "Dataset Table";
                // As in TypeToString, every Dataset pair returns inside this branch.
                return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Dataset);
            }
            else if (mainType == ObjectType.Source)
            {
                if (objectSubtype == ObjectSubtype.Source)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Source);
            }
            else if (mainType == ObjectType.Destination)
            {
                if (objectSubtype == ObjectSubtype.Destination)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Destination);
            }
            else if (mainType == ObjectType.Dimension)
            {
                if (objectSubtype == ObjectSubtype.Dimension)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Dimension);
            }
            else if (mainType == ObjectType.Entity)
            {
                if (objectSubtype == ObjectSubtype.Entity)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Entity);
            }
            else if (mainType == ObjectType.ETLProgram)
            {
                // Neither ETL subtype matches when the subtype is null, so that pair gets the
                // ETLProgram main-type label.
                if (objectSubtype == ObjectSubtype.Pipeline)
                    return "Pipeline";
                else if (objectSubtype == ObjectSubtype.EtlPackage)
                    return "ETL Package";
            }
            else if (mainType == ObjectType.Form)
            {
                if (objectSubtype == ObjectSubtype.Form)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Form);
            }
            else if (mainType == ObjectType.GraphEdge)
            {
                // Only GraphEdgeTable has its own label here.
                if (objectSubtype == ObjectSubtype.GraphEdgeTable)
                    return "Graph edge";
            }
            else if (mainType == ObjectType.GraphNode)
            {
                // Only GraphNodeTable is labelled here. Source, Fact, Stage and View, which
                // TypeToString accepts under GraphNode, fall through to the GraphNode main-type
                // label.
                if (objectSubtype == ObjectSubtype.GraphNodeTable)
                    return "Graph node/vertex";
            }
            else if (mainType == ObjectType.Job)
            {
                // JobStep is labelled Task/Job step, and everything else under Job gets the Job
                // label.
                if (objectSubtype == ObjectSubtype.Job)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Job);
                else if (objectSubtype == ObjectSubtype.JobStep)
                    return "Task/Job step";
            }
            else if (mainType == ObjectType.Package)
            {
                // The two package member kinds get explicit labels, and Package itself uses the
                // shared label.
                if (objectSubtype == ObjectSubtype.Package)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Package);
                else if (objectSubtype == ObjectSubtype.OraclePackageProcedure)
                    return "Oracle Package Procedure";
                else if (objectSubtype == ObjectSubtype.OraclePackageFunction)
                    return "Oracle Package Function";
            }
            else if (mainType == ObjectType.Program)
            {
                if (objectSubtype == ObjectSubtype.Program)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Program);
            }
            else if (mainType == ObjectType.SearchIndex)
            {
                if (objectSubtype == ObjectSubtype.SearchIndex)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.SearchIndex);
            }
            else if (mainType == ObjectType.Sequence)
            {
                if (objectSubtype == ObjectSubtype.Sequence)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Sequence);
            }
            else if (mainType == ObjectType.SqlScript)
            {
                if (objectSubtype == ObjectSubtype.SqlScript)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.SqlScript);
            }
            else if (mainType == ObjectType.Topic)
            {
                if (objectSubtype == ObjectSubtype.Topic)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Topic);
            }
            else if (mainType == ObjectType.Visualization)
            {
                if (objectSubtype == ObjectSubtype.Visualization)
                    return SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.Visualization);
            }
            else if (mainType == ObjectType.DataChangeTracking)
            {
                // These labels differ from the Table branch, where both subtypes collapse to the
                // plain table label.
                if (objectSubtype == ObjectSubtype.TemporalTable)
                    return "Temporal table";
                if (objectSubtype == ObjectSubtype.Stream)
                    return "Stream";
            }

            // Same fallback rule as TypeToString, using labels instead of codes. A null main type
            // is replaced by ObjectType.UnresolvedEntity.
            return mainType == null ? SharedObjectTypeEnum.TypeToStringForSingle(ObjectType.UnresolvedEntity) : SharedObjectTypeEnum.TypeToStringForSingle(mainType);
        }

        /// <summary>
        /// Cache for GetListOfSubtypesString, keyed by main type and filled on the first request
        /// for each type. Entries are never removed or refreshed, so later changes to classTypeMap
        /// do not reach a type whose string is already cached.
        /// </summary>
        private static readonly Dictionary<ObjectType, string> objectTypeSubtypesDict = new Dictionary<ObjectType, string>();
        /// <summary>
        /// Public and mutable, so entries can be changed from outside. GetSubtypes, IsSubtype and
        /// GetListOfSubtypesString all read it, and the array order sets the order of the joined
        /// list. In every entry the first subtype is the one GetDefaultByMainType returns for that
        /// main type. Trigger and Column have no entry. The Table entry omits six subtypes that
        /// TypeToString collapses to the table code, but IsSubtype still accepts that code through
        /// the Table subtype itself.
        /// </summary>
        public static Dictionary<ObjectType, IEnumerable<ObjectSubtype>> classTypeMap = new Dictionary<ObjectType, IEnumerable<ObjectSubtype>>
        {
            [ObjectType.Table] = new[] { ObjectSubtype.Table, ObjectSubtype.ExternalTable, ObjectSubtype.ForeignTable, ObjectSubtype.FileTable, ObjectSubtype.SystemVersionedTable, ObjectSubtype.HistoryTable,
                                            ObjectSubtype.Collection, ObjectSubtype.FlatFile, ObjectSubtype.Object, ObjectSubtype.StandardObject, ObjectSubtype.CustomObject, ObjectSubtype.ExternalObject,
                                            ObjectSubtype.Endpoint, ObjectSubtype.List, ObjectSubtype.IcebergTable, ObjectSubtype.TableSynonym },
            [ObjectType.Structure] = new[] { ObjectSubtype.Structure, ObjectSubtype.Csv, ObjectSubtype.Json, ObjectSubtype.Xml, ObjectSubtype.AvroRecord, ObjectSubtype.Orc, ObjectSubtype.ExcelTable,
                ObjectSubtype.Parquet, ObjectSubtype.DelimitedText, ObjectSubtype.Directory, ObjectSubtype.Cdm, ObjectSubtype.DeltaLake, ObjectSubtype.Stage },
            [ObjectType.View] = new[] { ObjectSubtype.View, ObjectSubtype.MaterializedView, ObjectSubtype.EditioningView, ObjectSubtype.IndexedView, ObjectSubtype.NamedQuery, ObjectSubtype.Projection,
                                            ObjectSubtype.Perspective, ObjectSubtype.Ephemeral, ObjectSubtype.Incremental, ObjectSubtype.Snapshot, ObjectSubtype.DynamicTable, ObjectSubtype.ViewSynonym },
            [ObjectType.Procedure] = new[] { ObjectSubtype.Procedure, ObjectSubtype.CLRProcedure, ObjectSubtype.CLRTrigger, ObjectSubtype.ExtendedProcedure, ObjectSubtype.FormLegacy, ObjectSubtype.ProcedureSynonym },
            [ObjectType.Function] = new[] { ObjectSubtype.Function, ObjectSubtype.CLRFunction, ObjectSubtype.ExternalFunction, ObjectSubtype.FunctionSynonym },
            [ObjectType.Report] = new[] { ObjectSubtype.Report, ObjectSubtype.PaginatedReport, ObjectSubtype.PowerBiReport, ObjectSubtype.TableauReport, ObjectSubtype.SsrsReport },
            [ObjectType.Dashboard] = new[] { ObjectSubtype.Dashboard },
            [ObjectType.Dataset] = new[] { ObjectSubtype.Dataset, ObjectSubtype.DatasetTable },
            [ObjectType.SqlQuery] = new[] { ObjectSubtype.SqlQuery },
            [ObjectType.API] = new[] { ObjectSubtype.API },
            [ObjectType.AppList] = new[] { ObjectSubtype.AppList },
            [ObjectType.Cube] = new[] { ObjectSubtype.Cube },
            [ObjectType.DataType] = new[] { ObjectSubtype.UserType },
            [ObjectType.Destination] = new[] { ObjectSubtype.Destination },
            [ObjectType.Dimension] = new[] { ObjectSubtype.Dimension },
            [ObjectType.Entity] = new[]   { ObjectSubtype.Entity },
            [ObjectType.ETLProgram] = new[] { ObjectSubtype.EtlPackage, ObjectSubtype.Pipeline },
            [ObjectType.Form] = new[] { ObjectSubtype.Form },
            [ObjectType.GraphEdge] = new[] { ObjectSubtype.GraphEdgeTable },
            [ObjectType.GraphNode] = new[] { ObjectSubtype.GraphNodeTable },
            [ObjectType.Job] = new[] { ObjectSubtype.Job, ObjectSubtype.JobStep },
            [ObjectType.Package] = new[] { ObjectSubtype.Package, ObjectSubtype.OraclePackageProcedure, ObjectSubtype.OraclePackageFunction },
            [ObjectType.Program] = new[] { ObjectSubtype.Program },
            [ObjectType.SearchIndex] = new[] { ObjectSubtype.SearchIndex },
            [ObjectType.Sequence] = new[] { ObjectSubtype.Sequence },
            [ObjectType.Source] = new[] { ObjectSubtype.Source },
            [ObjectType.SqlScript] = new[] { ObjectSubtype.SqlScript },
            [ObjectType.Topic] = new[] { ObjectSubtype.Topic },
            [ObjectType.Visualization] = new[] { ObjectSubtype.Visualization },
            [ObjectType.DataChangeTracking] = new[] { ObjectSubtype.TemporalTable, ObjectSubtype.Stream }
        };
        /// <summary>
        /// Copies the mapped subtypes into a new list, so the caller can change the list without
        /// touching classTypeMap. A main type without an entry, such as Trigger or Column, gives an
        /// empty list rather than null.
        /// </summary>
        public static List<ObjectSubtype> GetSubtypes(ObjectType type)
        {
            var result = new List<ObjectSubtype>();
            // TryGetValue avoids the KeyNotFoundException that indexing a missing main type would
            // throw.
            if (classTypeMap.TryGetValue(type, out IEnumerable<ObjectSubtype> subtypes))
            {
                foreach (ObjectSubtype subtype in subtypes)
                {
                    result.Add(subtype);
                }
            }

            return result;
        }
        /// <summary>
        /// Joins the codes of a main type's subtypes in classTypeMap order, each in single quotes
        /// and separated by a comma and a space. ETLProgram gives 'ETL_PACKAGE', 'PIPELINE'. The
        /// result is computed once per type and then served from objectTypeSubtypesDict.
        /// </summary>
        public static string GetListOfSubtypesString(ObjectType type)
        {
            // Cache hit: the joined string from an earlier call is returned without calling
            // TypeToString again.
            if (objectTypeSubtypesDict.TryGetValue(type, out string value))
            {
                return value;
            }

            // Each code is produced by TypeToString under this same main type, so subtypes shared
            // between main types are written the way this type writes them.
            var subtypes = GetSubtypes(type);
            var sb = new StringBuilder();
            foreach(ObjectSubtype subtype in subtypes)
            {
                // The buffer is empty only before the first subtype, so its length picks the
                // separator and the first quoted code gets no leading comma.
                sb.Append(sb.Length == 0 ? "'" + TypeToString(type, subtype) + "'" : ", '" + TypeToString(type, subtype) + "'");
            }
            // A type with no classTypeMap entry reaches here with an empty builder and caches an
            // empty string.
            value = sb.ToString();
            // Indexer assignment adds the entry or overwrites an existing one, where Add would
            // throw on a duplicate key.
            objectTypeSubtypesDict[type] = value;
            return value;
        }
        /// <summary>
        /// Both arguments are codes. The main-type string is parsed by
        /// SharedObjectTypeEnum.StringToType, and the subtype string must equal, with ordinal
        /// case-sensitive comparison, the TypeToString code of one of that type's mapped subtypes.
        /// For a view type, MATERIALIZED_VIEW passes, but materialized_view and MATERIALIZED VIEW
        /// do not, even though StringToType reads the spaced form.
        /// </summary>
        public static bool IsSubtype(string type, string subtype)
        {
            var typeEnum = SharedObjectTypeEnum.StringToType(type);
            // A null or empty subtype, an unparsed main type, or a main type without a
            // classTypeMap entry, such as Trigger or Column, returns false here. This check also
            // means the indexer below cannot throw KeyNotFoundException.
            if (String.IsNullOrEmpty(subtype) || !typeEnum.HasValue || !classTypeMap.ContainsKey(typeEnum.Value))
                return false;

            // typeEnum is still nullable but known to hold a value, so TypeToString takes the
            // branch for that main type. Any stops at the first matching code.
            return classTypeMap[typeEnum.Value].Any(x => TypeToString(typeEnum, x).Equals(subtype));
        }

        /// <summary>
        /// Parses a code and returns its display label. Null or empty input comes back unchanged,
        /// so a null argument returns null. A code StringToType does not know gives the label of
        /// the main type's default subtype; for example, (View, MATERIALIZED VIEW) yields
        /// Materialized view and (Form, FORM) yields the Form label.
        /// </summary>
        public static string StringToStringForSingle(ObjectType objectType, string subtypeString)
        {
            if (String.IsNullOrEmpty(subtypeString))
                return subtypeString;

            ObjectSubtype subtype = StringToType(objectType, subtypeString);
            return TypeToStringForSingle(objectType, subtype);
        }

        /// <summary>
        /// Returns true for the four synonym subtypes, one for each of Table, View, Procedure and
        /// Function. Null or any other value reaches the default case and gives false.
        /// </summary>
        public static bool IsSynonym(ObjectSubtype? subtype)
        {
            switch (subtype)
            {
                case ObjectSubtype.TableSynonym:
                case ObjectSubtype.ViewSynonym:
                case ObjectSubtype.ProcedureSynonym:
                case ObjectSubtype.FunctionSynonym:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps a code to a subtype by exact, case-sensitive match. The main type matters only for
        /// the null check and for the fallback, so OBJECT, STAGE or CLR_TRIGGER give the same
        /// member under any main type. An unlisted or null string returns GetDefaultByMainType's
        /// result: FORM and DATASET are not listed, so (Form, FORM) gives Form and (Dataset,
        /// DATASET) gives Dataset.
        /// </summary>
        public static ObjectSubtype StringToType(ObjectType? mainType, string objectTypeString)
        {
            // Checked first, so a null main type gives None even for a recognised code.
            if (mainType == null)
                return ObjectSubtype.None;

            // A null string matches no case label and drops through to the default-by-main-type
            // return below.
            switch (objectTypeString)
            {
                case "EXTERNAL_TABLE": return ObjectSubtype.ExternalTable;
                case "FOREIGN_TABLE": return ObjectSubtype.ForeignTable;
                case "FILE_TABLE": return ObjectSubtype.FileTable;
                case "GRAPH_TABLE": return ObjectSubtype.GraphTable;
                case "GRAPH_NODE_TABLE": return ObjectSubtype.GraphNodeTable;
                case "GRAPH_EDGE_TABLE": return ObjectSubtype.GraphEdgeTable;
                case "SYSTEM_VERSIONED_TABLE": return ObjectSubtype.SystemVersionedTable;
                case "HISTORY_TABLE": return ObjectSubtype.HistoryTable;
                case "SEARCH_INDEX": return ObjectSubtype.SearchIndex;
                case "COLLECTION": return ObjectSubtype.Collection;
                case "ENTITY": return ObjectSubtype.Entity;
                case "CUBE": return ObjectSubtype.Cube;
                case "DIMENSION": return ObjectSubtype.Dimension;
                case "FLAT_FILE": return ObjectSubtype.FlatFile;
                case "OBJECT": return ObjectSubtype.Object;
                case "STANDARD_OBJECT": return ObjectSubtype.StandardObject;
                case "CUSTOM_OBJECT": return ObjectSubtype.CustomObject;
                case "EXTERNAL_OBJECT": return ObjectSubtype.ExternalObject;
                // The space spelling is accepted alongside the underscore spelling for this
                // subtype only.
                case "MATERIALIZED_VIEW":
                case "MATERIALIZED VIEW": return ObjectSubtype.MaterializedView;
                case "EDITIONING_VIEW": return ObjectSubtype.EditioningView;
                case "INDEXED_VIEW": return ObjectSubtype.IndexedView;
                case "NAMED_QUERY": return ObjectSubtype.NamedQuery;
                case "PROJECTION": return ObjectSubtype.Projection;
                case "PACKAGE": return ObjectSubtype.Package;
                case "CLR_FUNCTION": return ObjectSubtype.CLRFunction;
                case "CLR_PROCEDURE": return ObjectSubtype.CLRProcedure;
                case "EXTENDED_PROCEDURE": return ObjectSubtype.ExtendedProcedure;
                case "RULE": return ObjectSubtype.Rule;
                case "CLR_TRIGGER": return ObjectSubtype.CLRTrigger;
                case "COLUMN": return ObjectSubtype.Column;
                case "FIELD": return ObjectSubtype.Field;
                case "ATTRIBUTE": return ObjectSubtype.Attribute;
                case "COMPUTED": return ObjectSubtype.Computed;
                case "USER_TYPE": return ObjectSubtype.UserType;
                case "COLUMN_FAMILY": return ObjectSubtype.ColumnFamily;
                case "STRUCTURE": return ObjectSubtype.Structure;
                case "DOCUMENT": return ObjectSubtype.Document;
                case "ARRAY": return ObjectSubtype.Array;
                case "MAP": return ObjectSubtype.Map;
                case "SET": return ObjectSubtype.Set;
                case "OBJECT_ARRAY": return ObjectSubtype.ObjectArray;
                case "DOCUMENT_ARRAY": return ObjectSubtype.DocumentArray;
                case "ID": return ObjectSubtype.Id;
                case "SYSTEM": return ObjectSubtype.System;
                case "CUSTOM": return ObjectSubtype.Custom;
                case "HIERARCHY": return ObjectSubtype.Hierarchy;
                case "MEASURE": return ObjectSubtype.Measure;
                case "MEASURE_GROUP": return ObjectSubtype.MesureGroup;
                case "CALCULATED_MEASURE": return ObjectSubtype.CalculatedMeasure;
                case "KPI": return ObjectSubtype.Kpi;
                case "FOLDER": return ObjectSubtype.Folder;
                case "HIERARCHY_LEVEL": return ObjectSubtype.HierarchyLevel;
                case "MIXED": return ObjectSubtype.Mixed;
                case "TABLE_COLUMN": return ObjectSubtype.TableColumn;
                case "SHEET": return ObjectSubtype.Sheet;
                case "CHART": return ObjectSubtype.Chart;
                case "VISUAL": return ObjectSubtype.Visual;
                case "CSV": return ObjectSubtype.Csv;
                case "JSON": return ObjectSubtype.Json;
                case "XML": return ObjectSubtype.Xml;
                case "AVRO_RECORD": return ObjectSubtype.AvroRecord;
                case "ORC": return ObjectSubtype.Orc;
                case "EXCEL_TABLE": return ObjectSubtype.ExcelTable;
                case "PARQUET": return ObjectSubtype.Parquet;
                case "DELIMITED_TEXT": return ObjectSubtype.DelimitedText;
                case "DIRECTORY": return ObjectSubtype.Directory;
                case "CDM": return ObjectSubtype.Cdm;
                case "DELTA_LAKE": return ObjectSubtype.DeltaLake;
                case "PERSPECTIVE": return ObjectSubtype.Perspective;
                case "PROGRAM": return ObjectSubtype.Program;
                case "PIPELINE": return ObjectSubtype.Pipeline;
                // These case labels are the same constants that TypeToString's View branch
                // returns, so the two stay consistent.
                case EPHEMERAL_VIEW_SUBTYPE: return ObjectSubtype.Ephemeral;
                case INCREMENTAL_VIEW_SUBTYPE: return ObjectSubtype.Incremental;
                case SNAPSHOT_VIEW_SUBTYPE: return ObjectSubtype.Snapshot;
                case "DASHBOARD": return ObjectSubtype.Dashboard;
                case "API": return ObjectSubtype.API;
                case "APP_LIST": return ObjectSubtype.AppList;
                case "ETL_PACKAGE": return ObjectSubtype.EtlPackage;
                case "JOB": return ObjectSubtype.Job;
                case "SEQUENCE": return ObjectSubtype.Sequence;
                case "SQL_SCRIPT": return ObjectSubtype.SqlScript;
                case "TOPIC": return ObjectSubtype.Topic;
                case "VISUALIZATION": return ObjectSubtype.Visualization;
                case "STAGE": return ObjectSubtype.Stage;
                case "ORACLE_PACKAGE_PROCEDURE": return ObjectSubtype.OraclePackageProcedure; 
                case "ORACLE_PACKAGE_FUNCTION": return ObjectSubtype.OraclePackageFunction;
                case "EXTERNAL_FUNCTION": return ObjectSubtype.ExternalFunction;
                case "FORM_LEGACY": return ObjectSubtype.FormLegacy;
                case "PAGINATED_REPORT": return ObjectSubtype.PaginatedReport;
                case "POWER_BI_REPORT": return ObjectSubtype.PowerBiReport;
                case "TABLEAU_REPORT": return ObjectSubtype.TableauReport;
                case "SSRS_REPORT": return ObjectSubtype.SsrsReport;
                case "JOB_STEP": return ObjectSubtype.JobStep;
                case "DATASET_TABLE": return ObjectSubtype.DatasetTable; 
                case "DYNAMIC_TABLE": return ObjectSubtype.DynamicTable;
                case "ENDPOINT": return ObjectSubtype.Endpoint;
                case "TEMPORAL_TABLE": return ObjectSubtype.TemporalTable;
                case "STREAM": return ObjectSubtype.Stream;
                case "LIST": return ObjectSubtype.List;
                case "ICEBERG_TABLE": return ObjectSubtype.IcebergTable;
                case "TABLE_SYNONYM": return ObjectSubtype.TableSynonym;
                case "VIEW_SYNONYM": return ObjectSubtype.ViewSynonym;
                case "PROCEDURE_SYNONYM": return ObjectSubtype.ProcedureSynonym;
                case "FUNCTION_SYNONYM": return ObjectSubtype.FunctionSynonym;
                case "FACT": return ObjectSubtype.Fact;
                case "SOURCE": return ObjectSubtype.Source;
                case "VIEW": return ObjectSubtype.View;
            }

            // mainType was checked for null above, so .Value cannot throw here.
            return GetDefaultByMainType(mainType.Value);
        }

        /// <summary>
        /// Gives the subtype to assume when only the main type is known. For every main type in
        /// classTypeMap this is the first subtype of its entry, and Trigger and Column, which have
        /// no entry, get Trigger and Column. Null and any unlisted main type, such as
        /// UnresolvedEntity, give None.
        /// </summary>
        public static ObjectSubtype GetDefaultByMainType(ObjectType? mainType)
        {
            if (mainType != null)
                switch (mainType)
                {
                    case ObjectType.Function: return ObjectSubtype.Function;
                    case ObjectType.Procedure: return ObjectSubtype.Procedure;
                    case ObjectType.Table: return ObjectSubtype.Table;
                    case ObjectType.View: return ObjectSubtype.View;
                    case ObjectType.Structure: return ObjectSubtype.Structure;
                    case ObjectType.Trigger: return ObjectSubtype.Trigger;
                    case ObjectType.Column: return ObjectSubtype.Column;
                    case ObjectType.Report: return ObjectSubtype.Report;
                    case ObjectType.Dataset: return ObjectSubtype.Dataset;
                    case ObjectType.Destination: return ObjectSubtype.Destination;
                    case ObjectType.Source: return ObjectSubtype.Source;
                    case ObjectType.SqlQuery: return ObjectSubtype.SqlQuery;
                    case ObjectType.API: return ObjectSubtype.API;
                    case ObjectType.AppList: return ObjectSubtype.AppList;
                    case ObjectType.Cube: return ObjectSubtype.Cube;
                    case ObjectType.Dashboard: return ObjectSubtype.Dashboard;
                    case ObjectType.DataType: return ObjectSubtype.UserType;
                    case ObjectType.Dimension: return ObjectSubtype.Dimension;
                    case ObjectType.Entity: return ObjectSubtype.Entity;
                    // EtlPackage rather than Pipeline is the default, matching its first place in
                    // the ETLProgram entry of classTypeMap.
                    case ObjectType.ETLProgram: return ObjectSubtype.EtlPackage;
                    case ObjectType.Form: return ObjectSubtype.Form;
                    case ObjectType.GraphEdge: return ObjectSubtype.GraphEdgeTable;
                    case ObjectType.GraphNode: return ObjectSubtype.GraphNodeTable;
                    case ObjectType.Job: return ObjectSubtype.Job;
                    case ObjectType.Package: return ObjectSubtype.Package;
                    case ObjectType.Program: return ObjectSubtype.Program;
                    case ObjectType.SearchIndex: return ObjectSubtype.SearchIndex;
                    case ObjectType.Sequence: return ObjectSubtype.Sequence;
                    case ObjectType.SqlScript: return ObjectSubtype.SqlScript;
                    case ObjectType.Topic: return ObjectSubtype.Topic;
                    case ObjectType.Visualization: return ObjectSubtype.Visualization;
                    // TemporalTable is the default, so an unrecognised code under
                    // DataChangeTracking parses as a temporal table rather than a stream.
                    case ObjectType.DataChangeTracking: return ObjectSubtype.TemporalTable;
                }

            return ObjectSubtype.None;
        }
    }
}
