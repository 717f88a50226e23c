/*
 * Copies a Salesforce relation into a relation synchronization object, taking database, table,
 * column and schema for both the foreign key and referenced sides plus the relation name as given.
 * The fields-to-load list is stored first; base.Initialize runs after every property is set.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Salesforce;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForSalesforce : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForSalesforce(SalesforceRelation data, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(data);
        }

        public void Initialize(SalesforceRelation data)
        {
            FkTableDatabaseName = data.FkTableDatabaseName;
            FkTableName = data.FkTableName;
            FkColumn = data.FkColumn;
            FkTableSchema = data.FkTableSchema;
            RefTableDatabaseName = data.RefTableDatabaseName;
            RefTableName = data.RefTableName;
            RefColumn = data.RefColumn;
            RefTableSchema = data.RefTableSchema;
            Name = data.Name;

            base.Initialize();
        }
    }
}
