/*
 * Declares queries that return diagram data for a module: nodes, relation links, table and view
 * entries, node columns and post-its. Keys are module, database, node or table ids, and several
 * members also take a list of table ids. Each member ends with an optional DbTransaction that
 * defaults to null.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.Erd;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Erd
{
    public interface IErdCommands
    {
        List<ErdNodeObject> GetDataByModuleId(int? moduleId, DbTransaction transaction = null);
        List<RelationLinkObject> GetDataByModule(int? moduleId, DbTransaction transaction = null);
        /// <summary>
        /// Takes only a list of table ids, with no module or database key, unlike its neighbours.
        /// </summary>
        List<ErdTableObject> GetAllDocsTablesAndViewsOutsideModuleOnErd(List<int> tableIds, DbTransaction transaction = null);
        /// <summary>
        /// Combines a required database id, a nullable table id and a list of table ids.
        /// </summary>
        List<ErdTableObject> GetTablesAndViewsOutsideModuleOnErd(int databaseId, int? tableId, List<int> tableIds, DbTransaction transaction = null);
        List<ErdTableWithModuleObject> GetTablesAndViewsIgroredOnErd(int moduleId, List<int> tableIds, DbTransaction transaction = null);
        List<ErdTableObject> GetTablesWithIntermoduleRelation(int moduleId, List<int> tableIds, DbTransaction transaction = null);
        List<RelationLinkObject> GetDataByRelationsWithOtherModule(int moduleId, DbTransaction transaction = null);
        List<RelationLinkObject> GetDataBySavedNodesInModule(int moduleId, DbTransaction transaction = null);
        /// <summary>
        /// Returns ErdNode items, a different type from the ErdNodeObject list returned by
        /// GetDataByModuleId.
        /// </summary>
        List<ErdNode> GetExistingErdNodesByModuleId(int moduleId, DbTransaction transaction = null);
        /// <summary>
        /// Its only key is a node id, not a module id.
        /// </summary>
        List<ErdNodeColumn> GetExistingErdColumnsByModuleId(int nodeId, DbTransaction transaction = null);
        List<ErdNodeColumnObject> GetErdNodeColumns(int moduleId, int tableId, DbTransaction transaction = null);
        List<ErdPostIt> GetPostItsByModuleId(int moduleId, DbTransaction transaction = null);
    }
}
