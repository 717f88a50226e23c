/*
 * Describes the ERD object kind: enum member, type and menu labels and the table name. It does not
 * implement the following or feedback interfaces.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class ErdObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region Constants
        private const string ERD_MENU_STRING = "ERDs";
        private const string ERD_TYPE_STRING = "ERD";
        private const string ERD_TYPE_TABLE_NAME = "erd_nodes";
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Erd;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => ERD_TYPE_STRING;
        public override string MenuString => ERD_MENU_STRING;
        /// <summary>
        /// Maps this kind to the table named by ERD_TYPE_TABLE_NAME.
        /// </summary>
        public override string TableName => ERD_TYPE_TABLE_NAME;
        #endregion
        #region Methods
        #endregion
    }
}
