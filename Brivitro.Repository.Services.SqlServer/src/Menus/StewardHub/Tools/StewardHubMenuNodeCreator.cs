/*
 * Builds the Steward Hub menu nodes: one root node per root enum value, and leaf nodes beneath a
 * given parent. The leaf nodes cover workflow statuses, unlinked objects, unassigned user custom
 * fields, PK suggestions, tables without a PK and term suggestions. Each leaf copies its parent's
 * edit permission and RootId, is marked as having no subnodes and carries the count it is given.
 * Its ID is the parent's ID plus a suffix, so the parent must be built first.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub.Tools
{
    internal static class StewardHubMenuNodeCreator
    {
        /// <summary>
        /// Shared class value given to every root node, so root nodes can be told apart from their
        /// leaves by Class.
        /// </summary>
        private static readonly Persistence.Common.Models.ValueNameDTO stewardHubNode =
            new Persistence.Common.Models.ValueNameDTO("STEWARD_HUB_NODE", "Steward hub node");
        private const string MENU_KEY = "SH";

        /// <summary>
        /// Edit permission and subnodes both follow IsEnabled, so a disabled root is shown but
        /// cannot be opened. RootId is the enum's integer value, and the ID is "SH_" followed by
        /// the type string.
        /// </summary>
        public static MenuNodeDTO CreateRootNode(StewardHubRootNodesEnum.StewardHubRootNodes rootNode)
        {
            return new MenuNodeDTO
            {
                HasEditPermission = StewardHubRootNodesEnum.IsEnabled(rootNode),
                HasSubnodes = StewardHubRootNodesEnum.IsEnabled(rootNode),
                DisplayName = StewardHubRootNodesEnum.GetDisplayName(rootNode),
                RootId = (int)rootNode,
                Id = MENU_KEY + "_" + StewardHubRootNodesEnum.TypeToString(rootNode),
                Class = stewardHubNode,
                Type = new Persistence.Common.Models.ValueNameDTO(StewardHubRootNodesEnum.TypeToString(rootNode))
            };
        }

        /// <summary>
        /// The call-to-action text is preferred as the label and the status name is used when it is
        /// empty. With a parent ID of "SH_A" and status ID 7, the ID becomes "SH_A_7". Type stays
        /// null when no subtype is given.
        /// </summary>
        public static MenuNodeDTO CreateWorkflowStatusNode(MenuNodeDTO parent, WorkflowStatuses workflowStatus, int objectsCount, string objectType, string objectSubtype = null)
        {
            return new MenuNodeDTO
            {
                Class = new Persistence.Common.Models.ValueNameDTO(objectType),
                Type = string.IsNullOrEmpty(objectSubtype) ? null : new Persistence.Common.Models.ValueNameDTO(objectSubtype),
                MenuParentId = parent.Id,
                HasEditPermission = parent.HasEditPermission,
                HasSubnodes = false,
                DisplayName = string.IsNullOrEmpty(workflowStatus.CtaText) ? workflowStatus.Name : workflowStatus.CtaText,
                RootId = parent.RootId,
                Id = $"{parent.Id}_{workflowStatus.WorkflowStatusId}",
                ObjectId = workflowStatus.WorkflowStatusId,
                WorkflowStatus = WorkflowStatusDTOBuilder.Build(workflowStatus),
                ObjectsCount = objectsCount
            };
        }

        /// <summary>
        /// Fixed suffix, so each parent has at most one such node with a predictable ID.
        /// </summary>
        public static MenuNodeDTO CreateUnlinkedObjectsNode(MenuNodeDTO parent, int objectsCount)
        {
            return new MenuNodeDTO
            {
                MenuParentId = parent.Id,
                HasEditPermission = parent.HasEditPermission,
                HasSubnodes = false,
                DisplayName = "Link objects",
                RootId = parent.RootId,
                Id = parent.Id + "_link_objects",
                ObjectsCount = objectsCount
            };
        }

        /// <summary>
        /// Both the ID suffix and ObjectId come from the custom field ID, so several custom fields
        /// under one parent get distinct nodes.
        /// </summary>
        public static MenuNodeDTO CreateUserCFNode(MenuNodeDTO parent, CustomFields cf, int objectsCount)
        {
            return new MenuNodeDTO
            {
                MenuParentId = parent.Id,
                HasEditPermission = parent.HasEditPermission,
                HasSubnodes = false,
                DisplayName = "Assign " + cf.Title,
                RootId = parent.RootId,
                Id = $"{parent.Id}_{cf.CustomFieldId}",
                ObjectsCount = objectsCount,
                ObjectId = cf.CustomFieldId
            };
        }

        public static MenuNodeDTO CreatePKSuggestionsNode(MenuNodeDTO parent, int objectsCount)
        {
            return new MenuNodeDTO
            {
                MenuParentId = parent.Id,
                HasEditPermission = parent.HasEditPermission,
                HasSubnodes = false,
                DisplayName = "Verify PK suggestions",
                RootId = parent.RootId,
                Id = parent.Id + "_pk_suggestions",
                ObjectsCount = objectsCount
            };
        }

        public static MenuNodeDTO CreateTablesWithoutPKNode(MenuNodeDTO parent, int objectsCount)
        {
            return new MenuNodeDTO
            {
                MenuParentId = parent.Id,
                HasEditPermission = parent.HasEditPermission,
                HasSubnodes = false,
                DisplayName = "Create PK manually",
                RootId = parent.RootId,
                Id = parent.Id + "_tables_without_pk",
                ObjectsCount = objectsCount
            };
        }

        public static MenuNodeDTO CreateTermSuggestionsNode(MenuNodeDTO parent, int objectsCount)
        {
            return new MenuNodeDTO
            {
                MenuParentId = parent.Id,
                HasEditPermission = parent.HasEditPermission,
                HasSubnodes = false,
                DisplayName = "Verify term suggestions",
                RootId = parent.RootId,
                Id = parent.Id + "_term_suggestions",
                ObjectsCount = objectsCount
            };
        }
    }
}
