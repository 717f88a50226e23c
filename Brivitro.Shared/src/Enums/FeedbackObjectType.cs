/*
 * Names the object kinds that IFeedbackSupportShared exposes through its FeedbackObjectType
 * property.
 */
namespace Brivitro.Shared.Enums
{
    public enum FeedbackObjectType
    {
        /// <summary>
        /// Values are implicit, counting up from 0 in listed order, so inserting or reordering
        /// members changes their numbers.
        /// </summary>
        Table, View, Column, Trigger, Database, Glossary_Entry, Procedure, Function, Subject_Area, Glossary, Structure, Sql_Query, Report, Dataset,
        Reporting, Lookup, Lookup_Database, Lookup_Reporting, GraphNode,
        GraphEdge, SearchIndex, Cube, Dimension, Entity, Topic, DataType, Sequence, AppList, Form, Source, Destination,
        SqlScript, Package, ETLProgram, Program, API, Job, Dashboard, Visualization, Domain, Area, DataChangeTracking
    }
}
