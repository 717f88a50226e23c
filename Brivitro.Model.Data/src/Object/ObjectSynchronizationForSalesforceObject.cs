/*
 * Builds a table-like synchronization object from a Salesforce object, copying its API name and
 * label and choosing the custom or standard object subtype. The database name and fields-to-load
 * list are stored by the constructor before initialization; schema is always empty.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using Brivitro.SalesforceConnector.SalesforceObjects;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForSalesforceObject : ObjectSynchronizationObject, IInitializable
    {
        /// <summary>
        /// Hides the inherited Title with a private setter, so outside code can read the label but
        /// only this class assigns it.
        /// </summary>
        public new string Title { get { return base.Title; } private set { base.Title = value; } }

        public ObjectSynchronizationForSalesforceObject(SObject data, string databaseName, IEnumerable<int> fieldsToLoadIds)
        {
            DatabaseName = databaseName;
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(data);
        }

        private void Initialize(SObject data)
        {
            Schema = string.Empty;
            Name = data.Name;
            Title = data.Label;
            // The Custom flag alone picks the subtype: true gives CustomObject, false gives
            // StandardObject.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table,
                data.Custom ? SharedObjectSubtypeEnum.ObjectSubtype.CustomObject : SharedObjectSubtypeEnum.ObjectSubtype.StandardObject);
            base.Initialize();
        }
    }
}
