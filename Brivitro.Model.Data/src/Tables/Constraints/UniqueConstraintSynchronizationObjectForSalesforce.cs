/*
 * Copies a Salesforce constraint into a unique constraint synchronization object, field by field,
 * then flags it as a primary key when its type code is "P". The fields-to-load list is stored
 * before initialization.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Salesforce;

namespace Brivitro.Model.Data.Tables.Constraints
{
    public class UniqueConstraintSynchronizationObjectForSalesforce : UniqueConstraintSynchronizationObject
    {
        public UniqueConstraintSynchronizationObjectForSalesforce(SalesforceConstraint data, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(data);
        }

        public void Initialize(SalesforceConstraint data)
        {
            TableName = data.TableName;
            DatabaseName = data.DatabaseName;
            TableSchema = data.TableSchema;
            Name = data.Name;
            Type = data.Type;
            ColumnName = data.ColumnName;
            Description = data.Description;
            Disabled = data.Disabled;

            // Exact, case-sensitive match on "P"; a null Type throws here.
            IsPK = data.Type.Equals("P");

            base.Initialize();
        }
    }
}
