/*
 * Describes the trigger object type to shared code through overridden properties: its type string,
 * menu label, table and catalog folder, group, database class and tree position. It also
 * implements IFeedbackSupportShared by returning the trigger feedback type and the same TRIGGER
 * string.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes {
    public class TriggerObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFeedbackSupportShared {
        private const string TRIGGER_TYPE_STRING = "TRIGGER";
        private const string TRIGGER_MENU_STRING = "Triggers";
        private const string TRIGGER_TYPE_TABLE_NAME = "triggers";

        /// <summary>
        /// Returned as TreeOrderNumber; other types use their own values, such as 4 for views.
        /// </summary>
        private const int ORDER = 11;

        public override SharedObjectTypeEnum.ObjectType ObjectType
            => SharedObjectTypeEnum.ObjectType.Trigger;

        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;

        /// <summary>
        /// Expression-bodied, so each read builds a new one-item list, and changing the list a
        /// caller gets affects only that copy.
        /// </summary>
        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups
            => new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>
                {SharedObjectTypeGroupEnum.ObjectTypeGroup.Program};

        public override string TableName => TRIGGER_TYPE_TABLE_NAME;
        public override string TypeString => TRIGGER_TYPE_STRING;
        public override string MenuString => TRIGGER_MENU_STRING;
        public override bool HasDefinition => true;
        public override bool HasName => true;

        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Trigger;

        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses
            => new List<SharedDatabaseClassEnum.DatabaseClass>() {
                SharedDatabaseClassEnum.DatabaseClass.Database
            };

        public override int? TreeOrderNumber => ORDER;

        public string FeedbackStringObjectType => TRIGGER_TYPE_STRING;

        public override bool CanBeNotified => true;

        /// <summary>
        /// Reuses the table name, so the catalog folder and the table are both named triggers.
        /// </summary>
        public override string WebCatalogFolder => TRIGGER_TYPE_TABLE_NAME;
    }
}
