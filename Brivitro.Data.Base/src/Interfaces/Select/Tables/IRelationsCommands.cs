using Brivitro.Model.Data.Tables.Relations;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    /// <summary>
    /// Reads relations of a table or module. In GetRelationsWithColumnsAndUniqueConstraints,
    /// notWithStatus and the nullable filterByPkTable both come before transaction. A positional
    /// caller must supply both to reach transaction, or else name it. The module and table-id-pair
    /// reads take no notWithStatus.
    /// </summary>
    public interface IRelationsCommands
    {
        /// <summary>
        /// Gets relations with columns and unique constraints by table id
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filterByPkTable"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RelationWithColumnAndUniqueConstraint> GetRelationsWithColumnsAndUniqueConstraints(int tableId, string notWithStatus = null, bool? filterByPkTable = default,DbTransaction transaction = null);
        /// <summary>
        /// Get relation with unique contraints by module Id
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RelationWithUniqueConstraintsObject> GetRelationWithUniqueConstraintsByModule(int moduleId, DbTransaction transaction = null);
        /// <summary>
        /// Gets relation data by table Id
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="tableIdAlias"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RelationKeyDataObject> GetRelationKeyData(int tableId, string tableIdAlias, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets relation tables ids pair
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RelationTablesIdPair> GetRelationTablesIDsByObject(int tableId, DbTransaction transaction = null);
    }
}
