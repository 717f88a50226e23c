/*
 * Lightweight area record for menus and documentation navigation. It is filled from a database
 * reader row, can be refreshed in place from another instance of the same area, and answers
 * case-insensitive text searches. The reader constructor first runs the parameterless one, so the
 * hyperlink node factory is in place before any field is read. That node is built on first access
 * from the values present at that moment, so it reflects the state at that time.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Areas
{
    public class AreaForMenuObject : NavigationObjectWithProgress, IInitializable, IDocumentationMenuObject, IReloadableObject
    {
        public int Id { get; set; }

        public int DomainId { get; set; }

        public string DomainTitle { get; set; }

        public int? ParentAreaId { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Builds the key for the database-class lookup by appending the suffix to the raw type: a
        /// Type of "X" gives "X_AREA", and a null Type gives just "_AREA".
        /// </summary>
        private string FullType => Type + "_AREA";


        public string Title { get; set; }

        public string DescriptionPlain { get; set; }

        public string DisplayName => Title;

        public string ParentName => DomainTitle;

        /// <summary>
        /// Falls back to DataArea when the composed type string is not recognized, so menu
        /// nodes always get a class.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass => SharedDatabaseClassEnum.StringToType(FullType, true).GetValueOrDefault(SharedDatabaseClassEnum.DatabaseClass.DataArea);

        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.ObjectType.Area;

        /// <summary>
        /// Joins the numeric id and the Area object-type string with a colon; for example, Id 7
        /// gives "7:" followed by that type string.
        /// </summary>
        public string IdWithType => $"{Id}:{ObjectTypeEnum.TypeToString()}";

        private readonly Lazy<NodeForHyperLinkEdit> objectNode;
        public NodeForHyperLinkEdit ObjectNode => objectNode.Value;

        public int? WorkflowStatusId { get; set; }

        public AreaForMenuObject() : base()
        {
            objectNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetAreaNodeData(Id, ParentAreaId, DatabaseClass, DomainId), Title, DomainTitle));
        }

        public AreaForMenuObject(DbDataReader data) : this()
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("area_id");
            DomainId = data.Field<int>("domain_id");
            DomainTitle = data.Field<string>("domain_title");
            ParentAreaId = data.Field<int?>("parent_area_id");
            Title = data.Field<string>("title");
            Type = data.Field<string>("type");
            DescriptionPlain = data.Field<string>("description_plain");
            WorkflowStatusId = data.Field<int?>("workflow_status_id");
        }

        public void Reload(object inputObject)
        {
            // Rejects null, any other type, and an area with a different Id. Only Title, Type,
            // DomainId, ParentAreaId and WorkflowStatusId are then copied, so DomainTitle,
            // DescriptionPlain and an already created ObjectNode keep their current values.
            if(!(inputObject is AreaForMenuObject inputDesktopObject) || inputDesktopObject?.Id != Id) throw new ArgumentException($"Wrong object passed for reloading the area with id {Id}");
            Title = inputDesktopObject.Title;
            Type = inputDesktopObject.Type;
            DomainId = inputDesktopObject.DomainId;
            ParentAreaId = inputDesktopObject.ParentAreaId;
            WorkflowStatusId = inputDesktopObject.WorkflowStatusId;
        }
        
        public bool MatchesSearch(string searchString)
        {
            // Case-insensitive substring test on the title and the plain description. A null field
            // counts as no match, and an empty search string matches whenever either field is
            // non-null.
            return
                (DisplayName?.Contains(searchString, StringComparison.OrdinalIgnoreCase) ?? false) ||
                (DescriptionPlain?.Contains(searchString, StringComparison.OrdinalIgnoreCase) ?? false);
        }
    }
}
