/*
 * Turns Dataverse attribute data carried in a DataverseColumnWrapper into a column synchronization
 * record. When the parent is an entity, the wrapper's precomputed fields are copied as they are.
 * Otherwise name, type, position, labels and a constraint code come from the AttributeMetadata,
 * and table, dataset and procedure parents then override some of them. Database, table external id
 * and default value are set in both branches, and the base Initialize runs last.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using Microsoft.Xrm.Sdk;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xrm.Sdk.Metadata;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForDataverseObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForDataverseObject(
            DataverseColumnWrapper wrapper,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(wrapper);
        }

        private void Initialize(DataverseColumnWrapper data)
        {
            DatabaseName = data.Database;
            TableSchema = string.Empty;
            TableExternalId = data.TableExternalId;
            DefaultValue = data.DefaultValue;

            // This branch never reads data.Column; every value comes from the wrapper's own
            // properties, and Title is not assigned.
            if (data.ParentObjectType == SharedObjectTypeEnum.ObjectType.Entity)
            {
                TableName = data.ParentName;
                Position = data.ColumnPosition;
                Datatype = data.DataType;
                ConstraintType = null;
                Name = data.Name;
                Description = data.Description;
                ExternalId = data.ExternalId;
                ParentExternalId = data.ParentExternalId;
                Level = data.Level;
                Path = data.Path;
                Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                    data.ColumnSubtype);
            }
            else
            {
                // Columns built from attribute metadata are always top level with an empty path.
                Level = 1;
                Path = string.Empty;
                Name = data.Column.LogicalName;
                Datatype = data.Column.AttributeType.ToString();
                Position = data.Column.ColumnNumber;
                TableName = data.Column.EntityLogicalName;

                // Descriptions
                if (data.LanguageSetting == LanguageType.LanguageTypeEnum.UserLocalizedLangauage)
                {
                    Description = data.Column.Description?.UserLocalizedLabel?.Label;
                    Title = data.Column.DisplayName?.UserLocalizedLabel?.Label;
                }
                else if (data.LanguageSetting == LanguageType.LanguageTypeEnum.OrganizationBaseLanguage)
                {
                    // The first localized label is taken as the base-language text;
                    // ElementAtOrDefault(0) returns null when the label list is empty.
                    Description = data.Column.Description?.LocalizedLabels?.ElementAtOrDefault(0)?.Label;
                    Title = data.Column.DisplayName?.LocalizedLabels?.ElementAtOrDefault(0)?.Label;
                }

                string constraintType = null;
                // A Uniqueidentifier attribute gets "U". The primary-id check comes second, so it
                // wins: a primary-id attribute of type Uniqueidentifier ends as "P". IsPrimaryId
                // is nullable, and "== true" treats null as not primary.
                if (data.Column.AttributeType == AttributeTypeCode.Uniqueidentifier)
                {
                    constraintType = "U";
                }

                if (data.Column.IsPrimaryId == true)
                {
                    constraintType = "P";
                }

                ConstraintType = constraintType;

                // If attribute is added as the first (and probably only) column to the object
                if (data.ParentObjectType == SharedObjectTypeEnum.ObjectType.Table ||
                    data.ParentObjectType == SharedObjectTypeEnum.ObjectType.Dataset ||
                    data.ParentObjectType == SharedObjectTypeEnum.ObjectType.Procedure)
                {
                    TableName = data.ParentName;
                    Position = data.ColumnPosition;
                    ConstraintType = null;
                }
            }

            base.Initialize();
        }
    }


    /// <summary>
    /// Carries attribute metadata together with its parent context. Which members are read depends
    /// on ParentObjectType: entity parents use the flat properties, and other parents mainly use
    /// Column.
    /// </summary>
    public class DataverseColumnWrapper
    {
        public AttributeMetadata Column { get; set; }
        public string ParentName { get; set; }
        public string ViewSchema { get; set; }
        public string Database { get; set; }
        public int ColumnPosition { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ColumnSubtype { get; set; }
        public SharedObjectTypeEnum.ObjectType ParentObjectType { get; set; }
        public LanguageType.LanguageTypeEnum LanguageSetting { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DataType { get; set; }
        public string DefaultValue { get; set; }
        public string TableExternalId { get; set; }
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
    }
}
