/*
 * Holds a domain's metadata read from a reader row and presents it, through several interfaces, as
 * an Area-type object for navigation, drag and drop, history and tooltips. Initialize fills the
 * domain columns and then hands the reader to the custom-field base class. The database class is
 * derived from Type with a _DOMAIN suffix, and the hyperlink node is built lazily from Id, Class
 * and Title.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Domain
{
    public class DomainObjectWithoutDescription : CustomFieldsData, IBaseMetadata, IBasicDataExtended, IInitializable, IObjectWithToolTip, IDraggableDomain, IHistoryReadable, INavigationDraggable
    {
        private readonly Lazy<NodeForHyperLinkEdit> objectNode;

        public int Id { get; set; }
        public int ContainerId => Id;
        public string Title { get; set; }
        public string Type { get; set; }
        private string FullType => Type + "_DOMAIN";

        /// <summary>
        /// This is nullable, unlike DatabaseClass on the menu object. When the lookup yields no
        /// value, reading it does not throw, and the lazy node uses the enum's default value
        /// instead.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass? Class => SharedDatabaseClassEnum.StringToType(FullType, true);

        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModificationDate { get; set; }
        public int WorkflowStatusId { get; set; }

        int? IBasicData.Id => Id;

        #region IBasicDataExtended

        public string Name => Title;

        public string NameFormatted => Title;

        public string Source => null;

        /// <summary>
        /// Interface callers see different values from the public members. History readers get a
        /// null title, and draggable callers get ObjectType as an enum while the public ObjectType
        /// is its string form.
        /// </summary>
        string IHistoryReadable.Title => null;

        public string Schema => null;

        public bool? ShowSchema => null;

        public bool? ShowSchemaOverride => null;

        public SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Area;
        #endregion

        #region IDraggableDomain

        SharedObjectTypeEnum.ObjectType INavigationDraggable.ObjectType => SharedObjectTypeEnum.ObjectType.Area;
        public string ObjectType => SharedObjectTypeEnum.ObjectType.Area.TypeToString();
        public string Subtype => null;
        public int? TypeIconId => null;

        #endregion

        public NodeForHyperLinkEdit ObjectNode => objectNode.Value;

        public DomainObjectWithoutDescription() : base()
        {
            // The node is created on the first ObjectNode access and then cached, so it reflects
            // Id, Class and Title as they are at that moment.
            this.objectNode = new Lazy<NodeForHyperLinkEdit>(() =>
                new NodeForHyperLinkEdit(
                    NodeData.Factory.GetDomainNodeData(this.Id, this.Class.GetValueOrDefault()), Title));

            base.Initialize();
        }

        /// <summary>
        /// This constructor chains to the parameterless one, so objectNode is set before the data is read.
        /// </summary>
        public DomainObjectWithoutDescription(DbDataReader data) : this()
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("domain_id");
            Title = data.Field<string>("title");
            Type = data.Field<string>("type");
            ModifiedBy = data.Field<string>("modified_by");
            CreationDate = data.Field<DateTime?>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            LastModificationDate = data.Field<DateTime?>("last_modification_date");
            WorkflowStatusId = data.Field<int>("workflow_status_id");

            // Runs after the domain columns are set. When called from DomainObject, it also runs
            // after that class has read its description columns.
            base.Initialize(data);
        }

        public string GetToolTip() => SharedDatabaseClassEnum.TypeToStringForDisplay(Class);
    }
}
