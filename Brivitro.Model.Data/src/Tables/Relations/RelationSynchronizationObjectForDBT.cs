/*
 * Turns a dbt relationship into a relation synchronization object by copying the foreign key side
 * and the referenced side from the two nodes and their column names. The relation name is built
 * from these four parts before the base initialization.
 */
using System.Collections.Generic;
using Brivitro.DBTConnector.Models;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForDBT : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForDBT(Relationship data, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(data);
        }

        public void Initialize(Relationship data)
        {
            FkTableName = data.FKNode.Name;
            FkColumn = data.FKColumnName;
            FkTableSchema = data.FKNode.Schema;
            RefTableName = data.PKNode.Name;
            RefColumn = data.PKColumnName;
            RefTableSchema = data.PKNode.Schema;
            // For orders.customer_id referencing customers.id the name is
            // "orders.customer_id_customers.id".
            Name = FkTableName + "." + FkColumn + "_" + RefTableName + "." + RefColumn;

            base.Initialize();
        }
    }
}
