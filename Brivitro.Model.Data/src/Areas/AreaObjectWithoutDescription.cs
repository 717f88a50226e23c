/*
 * Area record without descriptions, filled column by column from a database reader, with Name and
 * Id acting as aliases of Title and AreaId. Its database class is looked up from the type string
 * with "_AREA" appended, and it stays null when the lookup does not recognise the string. A
 * hyperlink node is built lazily on first access from the id, parent, class, domain and title
 * present at that time.
 */
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Areas
{
    public class AreaObjectWithoutDescription : CustomFieldsData, IInitializable, IBasicIdentification
    {
        public int AreaId { get; set; }

        public int DomainId { get; set; }

        public int? ParentAreaId { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        public string ErdLinkStyle { get; set; }

        public bool? ErdShowTypes { get; set; }

        public bool ErdShowNullable { get; set; }

        public int WorkflowStatusId { get; set; }

        public string Name 
        { 
            get => Title; 
            set => Title = value; 
        }

        public int Id 
        { 
            get => AreaId; 
            set => AreaId = value; 
        }

        private string FullType => Type + "_AREA";

        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass => SharedDatabaseClassEnum.StringToType(FullType, true);

        private readonly Lazy<NodeForHyperLinkEdit> objectNode;
        public NodeForHyperLinkEdit ObjectNode => objectNode.Value;

        public AreaObjectWithoutDescription() : base()
        {
            // When DatabaseClass is null, GetValueOrDefault passes the enum's default value, so an
            // unrecognised type still produces a node.
            objectNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetAreaNodeData(Id, ParentAreaId, DatabaseClass.GetValueOrDefault(), DomainId), Title));
        }

        public AreaObjectWithoutDescription(DbDataReader data) : this()
        {
            Initialize(data);
        }

        /// <summary>
        /// Runs after a subclass has read its own columns, as AreaObject does. It assigns every
        /// area column and only then hands the reader to the base class.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            AreaId = data.Field<int>("area_id");
            DomainId = data.Field<int>("domain_id");
            ParentAreaId = data.Field<int?>("parent_area_id");
            Title = data.Field<string>("title");
            Type = data.Field<string>("type");
            ErdLinkStyle = data.Field<string>("erd_link_style");
            ErdShowTypes = data.Field<bool?>("erd_show_types");
            ErdShowNullable = data.Field<bool>("erd_show_nullable");
            WorkflowStatusId = data.Field<int>("workflow_status_id");
            base.Initialize(data);
        }
    }
}
