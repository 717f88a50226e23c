/*
 * Represents a domain as a menu and navigation entry, filled from a reader row or copied over by
 * Reload. Its database class comes from Type with a _DOMAIN suffix, and its object type is always
 * Area. Its hyperlink node is built lazily from Id, DatabaseClass and Title on first access.
 * MatchesSearch filters menu entries by title or plain description.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Model.Data.Domain
{
    public class DomainForMenuObject : NavigationObjectWithProgress, IInitializable, IDomainConvertible, IDocumentationMenuObject, IReloadableObject
    {
        private readonly Lazy<NodeForHyperLinkEdit> objectNode;

        #region Fields

        public int Id { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        private string FullType => Type + "_DOMAIN";
        /// <summary>
        /// For example, Type X looks up X_DOMAIN. If the lookup yields no value, .Value throws
        /// InvalidOperationException, so a Type without a matching class fails here.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass
            => SharedDatabaseClassEnum.StringToType(FullType, true).Value;
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum
            => SharedObjectTypeEnum.ObjectType.Area;
        public string DescriptionPlain { get; set; }
        public int? WorkflowStatusId { get; set; }

        #endregion

        #region IDocumentationMenuObject

        public string IdWithType => string.Format("{0}:{1}", this.Id, this.ObjectTypeEnum.TypeToString());
        public DomainForMenuObject Domain => this;

        #endregion

        #region IBaseMenuObject

        public string DisplayName => Title;
        public string ParentName => null;

        #endregion

        #region IMenuObject

        public NodeForHyperLinkEdit ObjectNode => objectNode.Value;

        #endregion

        #region Constructors
        public DomainForMenuObject()
        {
            // The Lazy caches the node at first access, so later changes to Id, Type or Title do
            // not reach a node that is already built, including changes made by Reload.
            this.objectNode = new Lazy<NodeForHyperLinkEdit>(() =>
                new NodeForHyperLinkEdit(
                    NodeData.Factory.GetDomainNodeData(this.Id, this.DatabaseClass), Title));
        }
        public DomainForMenuObject(DbDataReader data) : this()
        {
            this.Initialize(data);
        }

        #endregion

        public void Initialize(DbDataReader data)
        {
            this.Id = data.Field<int>("domain_id");
            this.Title = data.Field<string>("title");
            this.Type = data.Field<string>("type");
            this.DescriptionPlain = data.Field<string>("description_plain");
            this.WorkflowStatusId = data.Field<int?>("workflow_status_id");
        }

        public void Reload(object inputObject)
        {
            // Throws ArgumentException for null, for another type or for another Id. Only Title,
            // Type and WorkflowStatusId are copied, so DescriptionPlain keeps its old value.
            if (!(inputObject is DomainForMenuObject domainData) || domainData?.Id != this.Id)
            {
                throw new ArgumentException($"Wrong object passed for reloading the domain with id {Id}");
            }

            this.Title = domainData.Title;
            this.Type = domainData.Type;
            this.WorkflowStatusId = domainData.WorkflowStatusId;
        }

        public bool MatchesSearch(string searchString)
        {
            // Does a case-insensitive ordinal substring match on the title or the plain
            // description, and a null field counts as no match. A null searchString makes Contains
            // throw ArgumentNullException.
            return DisplayName?.Contains(searchString, StringComparison.OrdinalIgnoreCase) == true ||
                   DescriptionPlain?.Contains(searchString, StringComparison.OrdinalIgnoreCase) == true;
        }
    }
}
