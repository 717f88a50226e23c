/*
 * Describes the cube object type by building on the table-like base, which supplies the table
 * name, key field, short code and most traits. It adds cube-specific strings, a tree order of 8, a
 * web catalog folder and the following and feedback interfaces. It turns off HasDefinition, which
 * the table-like base turns on.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class CubeObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region members

        private const string TYPE_STRING = "CUBE";
        private const string MENU_STRING = "Cubes";

        /// <summary>
        /// The new modifier hides any inherited ORDER; constants are bound where they are used, so
        /// only code in this class sees 8, which is why TreeOrderNumber is overridden below to
        /// return it.
        /// </summary>
        protected new const int ORDER = 8;
        
        #endregion

        public override SharedObjectTypeEnum.ObjectType ObjectType
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.Cube;
            }
        }

        public override IObjectTypeSupportShared SharedObjectTypeSupport
        {
            get
            {
                return this;
            }
        }

        public override string TypeString
        {
            get
            {
                return TYPE_STRING;
            }
        }

        public override string MenuString
        {
            get
            {
                return MENU_STRING;
            }
        }

        /// <summary>
        /// Overrides the table-like default of true, so cubes are treated as having no definition.
        /// </summary>
        public override bool HasDefinition
        {
            get
            {
                return false;
            }
        }

        #region IFollowingSupport

        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType
        {
            get
            {
                return FollowingObjectTypeEnum.FollowingObjectType.Cube;
            }
        }

        public string FollowingStringType
        {
            get
            {
                // Same constant as TypeString and FeedbackStringObjectType, so all three read
                // CUBE.
                return TYPE_STRING;
            }
        }
        #endregion

        #region IFeedbackSupport

        public FeedbackObjectType FeedbackObjectType
        {
            get { return FeedbackObjectType.Cube; }
        }

        public string FeedbackStringObjectType
        {
            get { return TYPE_STRING; }
        }

        #endregion

        /// <summary>
        /// Returns this class's ORDER, 8; without this override callers would get whatever the base
        /// returns.
        /// </summary>
        public override int? TreeOrderNumber
        {
            get
            {
                return ORDER;
            }
        }

        public override string WebCatalogFolder
        {
            get
            {
                // Literal folder name, not taken from the table-like base's table name constant.
                return "cubes";
            }
        }
    }
}
