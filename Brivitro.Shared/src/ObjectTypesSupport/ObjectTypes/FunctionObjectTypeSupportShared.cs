/*
 * Describes the function object kind on the procedure-like base. It fixes the enum member, labels,
 * tree position and web catalog folder. It enables name, title, description search and definition,
 * and marks functions as core objects that can be parsed. FUNCTION_TYPE_STRING serves as the type,
 * following and feedback string.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class FunctionObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string FUNCTION_MENU_STRING = "Functions";
        private const string FUNCTION_TYPE_STRING = "FUNCTION";
        protected const int ORDER = 51;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Function;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => FUNCTION_TYPE_STRING;
        public override string MenuString => FUNCTION_MENU_STRING;
        public override bool HasDescriptionSearch => true;
        public override bool HasName => true;
        public override bool HasTitle => true;
        public override bool HasDefinition => true;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Function;
        public string FollowingStringType => FUNCTION_TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Function;

        public string FeedbackStringObjectType => FUNCTION_TYPE_STRING;

        /// <summary>
        /// ORDER is 51, just before ETLProgram at 53.
        /// </summary>
        public override int? TreeOrderNumber => ORDER;
        public override bool IsCoreObject => true;
        public override string WebCatalogFolder => "functions";
        /// <summary>
        /// IsParsable is set to true in this class.
        /// </summary>
        public override bool IsParsable => true;
        #endregion
        #region Methods
       
        #endregion
    }
}
