/*
 * Describes the ETL program object kind, built on the procedure-like base rather than the
 * table-like one. It fixes the enum member, labels, tree position and web catalog folder. It turns
 * on name, title, description search and definition. TYPE_STRING doubles as the following and
 * feedback string, and the instance returns itself as its shared support.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class ETLProgramObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string TYPE_STRING = "ETL_PROGRAM";
        private const string MENU_STRING = "ETL Programs";
        protected const int ORDER = 53;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.ETLProgram;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;
        /// <summary>
        /// These four flags are all set to true here; Function sets the same four.
        /// </summary>
        public override bool HasDescriptionSearch => true;
        public override bool HasName => true;
        public override bool HasTitle => true;
        public override bool HasDefinition => true;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.ETLProgram;
        public string FollowingStringType => TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.ETLProgram;

        public string FeedbackStringObjectType => TYPE_STRING;

        /// <summary>
        /// Returns ORDER, 53, between Function at 51 and DataType at 56.
        /// </summary>
        public override int? TreeOrderNumber => ORDER;
        public override string WebCatalogFolder => "etl-programs";
        #endregion
        #region Methods

        #endregion
    }
}
