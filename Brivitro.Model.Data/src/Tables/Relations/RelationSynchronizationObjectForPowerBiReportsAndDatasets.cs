/*
 * Builds a synchronization relation from a Power BI relation and keeps each side's numeric
 * cardinality, exposing it as the text ONE or MANY.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.PowerBiReportsAndDatasets;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForPowerBiReportsAndDatasets : RelationSynchronizationObject
    {
        /// <summary>
        /// Maps FkCardinalityType 1 to ONE and 2 or any other value to MANY. For example, a
        /// relation read with FkType 1 and RefType 2 gives ONE on this side and MANY on the other.
        /// </summary>
        public string FkTypeForSynchronization
        {
            get
            {
                switch (FkCardinalityType)
                {
                    case 1: return "ONE";
                    case 2: return "MANY";
                    default: return "MANY";
                }
            }
        }

        public string PkTypeForSynchronization
        {
            get
            {
                switch (RefCardinalityType)
                {
                    case 1: return "ONE";
                    case 2: return "MANY";
                    default: return "MANY";
                }
            }
        }

        /// <summary>
        /// The setters are private, so cardinality comes only from Initialize.
        /// </summary>
        public int FkCardinalityType { get; private set; }
        public int RefCardinalityType { get; private set; }

        public RelationSynchronizationObjectForPowerBiReportsAndDatasets(PowerBiRelation data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        /// <summary>
        /// Copies both sides and the cardinalities, sets the ordinal to 1 and then calls the base
        /// parameterless Initialize. Schemas are copied as given, with no empty-string step.
        /// </summary>
        public void Initialize(PowerBiRelation data)
        {
            FkTableDatabaseName = data.FkTableDatabaseName;
            FkTableName = data.FkTableName;
            FkColumn = data.FkColumn;
            FkTableSchema = data.FkTableSchema;
            FkCardinalityType = data.FkType;

            RefTableDatabaseName = data.RefTableDatabaseName;
            RefTableName = data.RefTableName;
            RefColumn = data.RefColumn;
            RefTableSchema = data.RefTableSchema;
            RefCardinalityType = data.RefType;

            Name = data.Name;
            FkColumn = data.FkColumn;
            RefColumn = data.RefColumn;
            OrdinalPosition = 1;

            base.Initialize();
        }
    }
}
