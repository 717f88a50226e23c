/*
 * Builds a column synchronization object from one Salesforce field and the object that owns it,
 * passed together in SObjectFieldWrapper. Initialization copies name, label, data type, length,
 * nullability, default, auto-number flag and formula, and derives the column's position and
 * whether it is computed. The fields-to-load list is stored before initialization.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForSalesforceObject : ColumnSynchronizationObject
    {
        /// <summary>
        /// Redeclares Type with a public getter and setter that pass through to the base property.
        /// </summary>
        public new string Type { get { return base.Type; } set { base.Type = value; } }
        /// <summary>
        /// Title can be read by anyone but set only here, from the field label.
        /// </summary>
        public new string Title { get { return base.Title; } private set { base.Title = value; } }

        public ColumnSynchronizationForSalesforceObject(SObjectFieldWrapper wrapper, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(wrapper);
        }

        private void Initialize(SObjectFieldWrapper wrapper)
        {
            // If either the field or its parent is missing, no property is filled, but
            // base.Initialize still runs.
            if (wrapper.ParentObject != null && wrapper.Field != null)
            {
                TableName = wrapper.ParentObject.Name;
                Name = wrapper.Field.Name;
                Title = wrapper.Field.Label;
                Datatype = wrapper.Field.Type.ToString();
                // A length of 0 or less leaves DataLength null; a length of 255 becomes "255".
                DataLength= wrapper.Field.Length > 0 ? wrapper.Field.Length.ToString() : null;
                Nullable= wrapper.Field.Nillable;
                DefaultValue= wrapper.Field.DefaultValue;
                IsIdentity = wrapper.Field.AutoNumber;
                ComputedFormula= wrapper.Field.CalculatedFormula;
                // Position is the field's zero-based index in the parent's Fields array, compared
                // with ==; a field not found gives -1.
                Position = (System.Array.FindIndex(wrapper.ParentObject.Fields, field => field == wrapper.Field));

                // A non-empty calculated formula marks the column as Computed; an empty or null
                // formula gives a plain Column.
                if (!string.IsNullOrEmpty(ComputedFormula))
                {
                    Type = Shared.Enums.SharedObjectSubtypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Column,
                        Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.Computed);
                }
                else
                {
                    Type = Shared.Enums.SharedObjectSubtypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Column,
                        Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.Column);
                }
            }

            base.Initialize();
        }
    }

    /// <summary>
    /// Pairs a Salesforce field with its describing parent object so the column can take its table
    /// name and position from the parent.
    /// </summary>
    public class SObjectFieldWrapper
    {
        public SObjectFieldWrapper(SalesforceConnector.SalesforceObjects.SObjectField field, SalesforceConnector.SalesforceObjects.SObjectDescribe parentObject)
        {
            Field = field;
            ParentObject = parentObject;
        }

        public SalesforceConnector.SalesforceObjects.SObjectDescribe ParentObject { get; set; }
        public SalesforceConnector.SalesforceObjects.SObjectField Field { get; set; }
    }
}
