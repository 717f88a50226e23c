/*
 * Defines the object categories a filter can select and maps each one to a plural label, to one of
 * three storage lists, and to SharedObjectTypeEnum.ObjectType values. GetObjectTypesForFilterType
 * expands a category into its object types, and GetFilterObjectTypeForObjectType folds an object
 * type back into its category. The round trip is not one-to-one: GraphEdge and GraphNode share
 * GraphNodeEdge, and SqlQuery and SqlScript both fold into Script. Any stands for all classes and
 * has no object type, so expanding it throws.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Holds only static members: the nested enum, its plural labels, three fixed partitions of it
    /// and the two mappings to object types.
    /// </summary>
    public class FilterObjectTypeEnum
    {
        /// <summary>
        /// Plural label for each category, kept apart from the singular Description attributes on
        /// the enum members. A value outside the enum returns null.
        /// </summary>
        public static string GetDisplayNamePlural(FilterObjectType filterObjectType)
        {
            switch(filterObjectType)
            {
                case FilterObjectType.Any:
                    return "All classes";
                case FilterObjectType.Table:
                    return "Tables";
                case FilterObjectType.View:
                    return "Views";
                case FilterObjectType.Procedure:
                    return "Procedures";
                case FilterObjectType.ETLProgram:
                    return "ETL Programs";
                case FilterObjectType.Function:
                    return "Functions";
                case FilterObjectType.Report:
                    return "Reports";
                case FilterObjectType.Dashboard:
                    return "Dashboards";
                case FilterObjectType.Dataset:
                    return "Datasets";
                case FilterObjectType.SearchIndex:
                    return "Search indexes";
                case FilterObjectType.GraphNodeEdge:
                    return "Graph nodes/edges";
                case FilterObjectType.Package:
                    return "Packages";
                case FilterObjectType.Source:
                    return "Sources";
                case FilterObjectType.Destination:
                    return "Destinations";
                case FilterObjectType.Visualization:
                    return "Visualizations";
                case FilterObjectType.Form:
                    return "Forms";
                case FilterObjectType.Sequence:
                    return "Sequences";
                case FilterObjectType.Job:
                    return "Jobs";
                case FilterObjectType.Structure:
                    return "Structures";
                case FilterObjectType.Cube:
                    return "Cube";
                case FilterObjectType.Dimension:
                    return "Dimension";
                case FilterObjectType.DataChangeTracking:
                    return "Data Change Trackings";
                case FilterObjectType.Script:
                    return "Scripts";
                case FilterObjectType.Program:
                    return "Programs";
                default: return null;
            }
        }

        /// <summary>
        /// Members take implicit values in declaration order, from Any = 0 upward, so inserting a
        /// member renumbers every later one.
        /// </summary>
        public enum FilterObjectType
        {
            /// <summary>
            /// Description holds the singular label. A new member also needs a plural in
            /// GetDisplayNamePlural, a place in one storage list, and a case in both mapping
            /// methods.
            /// </summary>
            [Description("All classes")] Any,
            [Description("Table")] Table,
            [Description("View")] View,
            [Description("Procedure")] Procedure,
            [Description("ETL Program")] ETLProgram,
            [Description("Function")] Function,
            [Description("Report")] Report,
            [Description("Dashboard")] Dashboard,
            [Description("Dataset")] Dataset,
            [Description("Search index")] SearchIndex,
            [Description("Graph node/edge")] GraphNodeEdge,
            [Description("Package")] Package,
            [Description("Source")] Source,
            [Description("Destination")] Destination,
            [Description("Visualization")] Visualization,
            [Description("Form")] Form,
            [Description("Sequence")] Sequence,
            [Description("Job")] Job,
            [Description("Structure")] Structure,
            [Description("Cube")] Cube,
            [Description("Dimension")] Dimension,
            [Description("Data Change Tracking")] DataChangeTracking,
            [Description("Script")] Script,
            [Description("Program")] Program
        }

        /// <summary>
        /// Together with the two lists below, this splits the categories by storage table: each
        /// member except Any appears in exactly one of the three lists (15 here, 5 and 3 below).
        /// The getter returns the same List instance on every read, so a change made through it is
        /// seen by every caller.
        /// </summary>
        public static List<FilterObjectType> FilterTypesStoredInTablesTable { get; } = new List<FilterObjectType>
                {
                    FilterObjectType.Table,
                    FilterObjectType.View,
                    FilterObjectType.Dataset,
                    FilterObjectType.SearchIndex,
                    FilterObjectType.GraphNodeEdge,
                    FilterObjectType.Source,
                    FilterObjectType.Destination,
                    FilterObjectType.Form,
                    FilterObjectType.Sequence,
                    FilterObjectType.Structure,
                    FilterObjectType.Cube,
                    FilterObjectType.Dimension,
                    FilterObjectType.DataChangeTracking,
                    FilterObjectType.Script,
                    FilterObjectType.Program
                };
        /// <summary>
        /// Categories whose objects sit in the procedures table.
        /// </summary>
        public static List<FilterObjectType> FilterTypesStoredInProceduresTable { get; } = new List<FilterObjectType>
                {
                    FilterObjectType.Procedure,
                    FilterObjectType.ETLProgram,
                    FilterObjectType.Function,
                    FilterObjectType.Package,
                    FilterObjectType.Job
                };
        /// <summary>
        /// Categories whose objects sit in the reports table.
        /// </summary>
        public static List<FilterObjectType> FilterTypesStoredInReportsTable { get; } = new List<FilterObjectType>
                {
                    FilterObjectType.Report,
                    FilterObjectType.Dashboard,
                    FilterObjectType.Visualization
                };

        /// <summary>
        /// Each category yields a single-element collection, except GraphNodeEdge, which yields
        /// two. Any, or an undefined value, throws InvalidEnumArgumentException, so callers must
        /// deal with Any before calling.
        /// </summary>
        public static IEnumerable<SharedObjectTypeEnum.ObjectType> GetObjectTypesForFilterType(FilterObjectType filterObjectType)
        {
            switch(filterObjectType)
            {
                case FilterObjectType.Table:
                    return [SharedObjectTypeEnum.ObjectType.Table];
                case FilterObjectType.View:
                    return [SharedObjectTypeEnum.ObjectType.View];
                case FilterObjectType.Procedure:
                    return [SharedObjectTypeEnum.ObjectType.Procedure];
                case FilterObjectType.ETLProgram:
                    return [SharedObjectTypeEnum.ObjectType.ETLProgram];
                case FilterObjectType.Function:
                    return [SharedObjectTypeEnum.ObjectType.Function];
                case FilterObjectType.Report:
                    return [SharedObjectTypeEnum.ObjectType.Report];
                case FilterObjectType.Dashboard:
                    return [SharedObjectTypeEnum.ObjectType.Dashboard];
                case FilterObjectType.Visualization:
                    return [SharedObjectTypeEnum.ObjectType.Visualization];
                case FilterObjectType.Dataset:
                    return [SharedObjectTypeEnum.ObjectType.Dataset];
                case FilterObjectType.SearchIndex:
                    return [SharedObjectTypeEnum.ObjectType.SearchIndex];
                case FilterObjectType.GraphNodeEdge:
                    // Both graph types come back here; the reverse mapping sends either of them to
                    // GraphNodeEdge.
                    return [SharedObjectTypeEnum.ObjectType.GraphEdge, SharedObjectTypeEnum.ObjectType.GraphNode];
                case FilterObjectType.Package:
                    return [SharedObjectTypeEnum.ObjectType.Package];
                case FilterObjectType.Source:
                    return [SharedObjectTypeEnum.ObjectType.Source];
                case FilterObjectType.Destination:
                    return [SharedObjectTypeEnum.ObjectType.Destination];
                case FilterObjectType.Form:
                    return [SharedObjectTypeEnum.ObjectType.Form];
                case FilterObjectType.Sequence:
                    return [SharedObjectTypeEnum.ObjectType.Sequence];
                case FilterObjectType.Job:
                    return [SharedObjectTypeEnum.ObjectType.Job];
                case FilterObjectType.Structure:
                    return [SharedObjectTypeEnum.ObjectType.Structure];
                case FilterObjectType.Cube:
                    return [SharedObjectTypeEnum.ObjectType.Cube];
                case FilterObjectType.Dimension:
                    return [SharedObjectTypeEnum.ObjectType.Dimension];
                case FilterObjectType.DataChangeTracking:
                    return [SharedObjectTypeEnum.ObjectType.DataChangeTracking];
                case FilterObjectType.Script:
                    // The enum names differ: Script expands to SqlScript only, so SqlQuery objects
                    // fall outside the expansion even though they fold back into Script.
                    return [SharedObjectTypeEnum.ObjectType.SqlScript];
                case FilterObjectType.Program:
                    return [SharedObjectTypeEnum.ObjectType.Program];
                default:
                    throw new InvalidEnumArgumentException($"{filterObjectType} has no object type");
            }
        }
        /// <summary>
        /// Returns null for object types that no category covers, so callers test for null instead
        /// of catching. Any is never returned.
        /// </summary>
        public static FilterObjectType? GetFilterObjectTypeForObjectType(SharedObjectTypeEnum.ObjectType objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Table:
                    return FilterObjectType.Table;
                case SharedObjectTypeEnum.ObjectType.View:
                    return FilterObjectType.View;
                case SharedObjectTypeEnum.ObjectType.Procedure:
                    return FilterObjectType.Procedure;
                case SharedObjectTypeEnum.ObjectType.ETLProgram:
                    return FilterObjectType.ETLProgram;
                case SharedObjectTypeEnum.ObjectType.Function:
                    return FilterObjectType.Function;
                case SharedObjectTypeEnum.ObjectType.Report:
                    return FilterObjectType.Report;
                case SharedObjectTypeEnum.ObjectType.Dashboard:
                    return FilterObjectType.Dashboard;
                case SharedObjectTypeEnum.ObjectType.Visualization:
                    return FilterObjectType.Visualization;
                case SharedObjectTypeEnum.ObjectType.Dataset:
                    return FilterObjectType.Dataset;
                case SharedObjectTypeEnum.ObjectType.SearchIndex:
                    return FilterObjectType.SearchIndex;
                case SharedObjectTypeEnum.ObjectType.GraphEdge:
                    return FilterObjectType.GraphNodeEdge;
                case SharedObjectTypeEnum.ObjectType.GraphNode:
                    return FilterObjectType.GraphNodeEdge;
                case SharedObjectTypeEnum.ObjectType.Package:
                    return FilterObjectType.Package;
                case SharedObjectTypeEnum.ObjectType.Source:
                    return FilterObjectType.Source;
                case SharedObjectTypeEnum.ObjectType.Destination:
                    return FilterObjectType.Destination;
                case SharedObjectTypeEnum.ObjectType.Form:
                    return FilterObjectType.Form;
                case SharedObjectTypeEnum.ObjectType.Sequence:
                    return FilterObjectType.Sequence;
                case SharedObjectTypeEnum.ObjectType.Job:
                    return FilterObjectType.Job;
                case SharedObjectTypeEnum.ObjectType.Structure:
                    return FilterObjectType.Structure;
                case SharedObjectTypeEnum.ObjectType.Cube:
                    return FilterObjectType.Cube;
                case SharedObjectTypeEnum.ObjectType.Dimension:
                    return FilterObjectType.Dimension;
                case SharedObjectTypeEnum.ObjectType.DataChangeTracking:
                    return FilterObjectType.DataChangeTracking;
                // SqlQuery has no category of its own and joins SqlScript under Script. For
                // example, SqlQuery becomes Script, and Script expands back to [SqlScript], so a
                // query does not round-trip.
                case SharedObjectTypeEnum.ObjectType.SqlQuery:
                case SharedObjectTypeEnum.ObjectType.SqlScript:
                    return FilterObjectType.Script;
                case SharedObjectTypeEnum.ObjectType.Program:
                    return FilterObjectType.Program;
                default:
                    // Object types with no case above, and undefined values, give null.
                    return null;
            }
        }
    }
}
