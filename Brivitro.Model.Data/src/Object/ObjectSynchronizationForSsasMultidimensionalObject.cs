/*
 * Builds synchronization records from Analysis Services multidimensional metadata. The constructor
 * checks the runtime type of data: a ProcessableMajorObject takes the cube or dimension path, and
 * a DataTable from a data source view takes the dataset path. For any other input, only the
 * custom-field list is set and no initialization runs. Both paths fill the descriptive fields,
 * pick type and subtype from the shared enums, then run the parameterless custom-field
 * initialization.
 */
using System;
using System.Collections.Generic;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForSsasMultidimensionalObject : ObjectSynchronizationObject, IInitializable
    {
        #region ------ CONSTRUCTOR --------

        /// <summary>
        /// databseName is used only for DataTable input. Cube and dimension records take the
        /// database name from the object's parent instead.
        /// </summary>
        public ObjectSynchronizationForSsasMultidimensionalObject(string databseName, object data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            if (data is ProcessableMajorObject)
            {
                this.Initialize(data as ProcessableMajorObject);
            }
            else if (data is System.Data.DataTable)
            {
                this.DatabaseName = databseName;
                Initialize(data as System.Data.DataTable);
            }
        }
        #endregion
        #region Initializing
        /// <summary>
        /// A ProcessableMajorObject that is neither a Cube nor a Dimension gets no fields assigned,
        /// only the base initialization.
        /// </summary>
        private void Initialize(ProcessableMajorObject data)
        {
            if(data is Cube cubeData)
            {
                Name = cubeData.Name;
                Schema = string.Empty;
                DatabaseName = cubeData.Parent?.Name;
                Description = cubeData.Description;
                Definition = null;
                CreateDate = cubeData.CreatedTimestamp;
                ModifyDate = cubeData.LastSchemaUpdate;
                FunctionType = null;
                Language = null;
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Cube);
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Cube, SharedObjectSubtypeEnum.ObjectSubtype.Cube);
            }
            else if(data is Dimension dimensionData)
            {
                Name = dimensionData.Name;
                Schema = string.Empty;
                DatabaseName = dimensionData.Parent?.Name;
                Description = dimensionData.Description;
                Definition = null;
                CreateDate = dimensionData.CreatedTimestamp;
                ModifyDate = dimensionData.LastSchemaUpdate;
                FunctionType = null;
                Language = null;
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dimension);
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dimension, SharedObjectSubtypeEnum.ObjectSubtype.Dimension);
            }
            base.Initialize();
        }

        private void Initialize(System.Data.DataTable dataSourceViewTable)
        {
            string databaseName;

            // Definition is the QueryDefinition extended property converted to text when that key
            // exists, otherwise null.
            if (dataSourceViewTable.ExtendedProperties != null && dataSourceViewTable.ExtendedProperties.ContainsKey("QueryDefinition"))
            {
                var query = dataSourceViewTable.ExtendedProperties["QueryDefinition"].ToString();
                this.Definition = query;
            }
            else
                this.Definition = null;

            // A table without a DataSet gives a null prefix, and string concatenation treats null
            // as empty. So a table named Orders yields the name .Orders.
            databaseName = dataSourceViewTable.DataSet?.DataSetName;

            // Name prefers the DbTableName extended property, while ExternalId always uses
            // TableName. With DataSetName Sales, DbTableName dbo_Orders and TableName Orders, Name
            // is Sales.dbo_Orders and ExternalId is Sales.Orders.
            if (dataSourceViewTable?.ExtendedProperties != null && dataSourceViewTable.ExtendedProperties.ContainsKey("DbTableName") && dataSourceViewTable.ExtendedProperties["DbTableName"] != null)
            {
                this.Name = $"{databaseName}.{dataSourceViewTable.ExtendedProperties["DbTableName"]}";
            }
            else
            {
                this.Name = databaseName + "." + dataSourceViewTable.TableName;
            }

            this.ExternalId = databaseName + "." + dataSourceViewTable.TableName;

            // Dates are not assigned on this path, and DatabaseName keeps the value the
            // constructor set.
            this.Schema = string.Empty;
            this.FunctionType = null;

            this.Language = null;
            // Data source view tables are recorded with the Dataset type and subtype.
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset);
            this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, SharedObjectSubtypeEnum.ObjectSubtype.Dataset);
            base.Initialize();
        }

        #endregion
    }
}
