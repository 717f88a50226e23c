using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Describes a target object to navigate to, with an optional tab and summary view.
    /// </summary>
    public class ObjectTypeLinkParameters
    {
        public string ObjectName { get; set; }
        /// <summary>
        /// Selected object's id, null if global model clicked.
        /// </summary>
        public int? ObjectId { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; set; }
        /// <summary>
        /// If ObjectType is database than it should be filled with documented database's Id
        /// </summary>
        public int? ContainerId { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }
        /// <summary>
        /// Name of the tab to open on the target object, if any.
        /// </summary>
        public string ChildTab { get; set; }
        /// <summary>
        /// Object type whose summary list is shown.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? SummaryObjectsType { get; set; }
        /// <summary>
        /// show AI description modal if not comment or description 
        /// </summary>
        public bool ShowAiDescriptionModal { get; set; }
    }
}
