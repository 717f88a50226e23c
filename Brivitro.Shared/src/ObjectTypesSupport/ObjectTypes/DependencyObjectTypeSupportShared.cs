/*
 * Describes the dependency object kind: enum member, plural and singular labels and the table name
 * it maps to. It has no type string, so code that reads TypeString for this kind gets null.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DependencyObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region Constants
        private const string DEPENDENCY_MENU_STRING = "Dependencies";
        private const string DEPENDENCY_SINGLE_STRING = "Dependency";
        private const string DEPENDENCY_TYPE_TABLE_NAME = "dependencies";
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Dependency;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        /// <summary>
        /// Overridden as nullable and returns null; callers reading TypeString through the base
        /// type must handle null for dependencies.
        /// </summary>
        public override string? TypeString => null;
        public override string MenuString => DEPENDENCY_MENU_STRING;
        public override string SingleString => DEPENDENCY_SINGLE_STRING;
        /// <summary>
        /// Points this kind at the table named by DEPENDENCY_TYPE_TABLE_NAME.
        /// </summary>
        public override string TableName => DEPENDENCY_TYPE_TABLE_NAME;
        #endregion
        #region Methods
       
        #endregion
    }
}
