/*
 * Helpers that turn flat tree query rows into menu nodes. Map projects each row into a MenuNodeDTO
 * whose Id is the object type and the row Id. It uses GetMenuParentId to point the node at a
 * parent Id of the same form and HasSubnodes to flag children found in the same sequence. The
 * Domain and Area type strings are looked up from ObjectTypeHandler on every call.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Workflows.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Tools
{
    public class ContainerTools
    {
        public static string GetMenuParentId(TreeQueryModel model)
        {
            var folderSupport = ObjectTypeHandler.GetAll().FirstOrDefault(x => x.ObjectType == SharedObjectTypeEnum.ObjectType.Domain);
            var areaSupport = ObjectTypeHandler.GetAll().FirstOrDefault(x => x.ObjectType == SharedObjectTypeEnum.ObjectType.Area);
            // A null model or a Domain-type row has no menu parent, so it sits at the top level.
            if (model == null || model.ObjectType?.Equals(folderSupport.TypeString) == true)
                return null;
            // Rows without a ParentId hang under the Domain node of their DatabaseId, and all
            // other rows hang under the Area node of their ParentId, which matches the Id format
            // that Map builds.
            if (!model.ParentId.HasValue) return $"{folderSupport.TypeString}_{model.DatabaseId}";
            return $"{areaSupport.TypeString}_{model.ParentId}";
        }

        public static bool HasSubnodes(TreeQueryModel processedNode, IEnumerable<TreeQueryModel> list)
        {
            var folderSupport = ObjectTypeHandler.GetAll().FirstOrDefault(x => x.ObjectType == SharedObjectTypeEnum.ObjectType.Domain);
            var areaSupport = ObjectTypeHandler.GetAll().FirstOrDefault(x => x.ObjectType == SharedObjectTypeEnum.ObjectType.Area);
            if (list == null || list.Count() == 0 || processedNode == null)
                return false;
            // A Domain-type row has subnodes when some Area-type row carries its Id as DatabaseId;
            // any other row has them when a row of its own type has its Id as ParentId.
            if (processedNode.ObjectType.Equals(folderSupport.TypeString))
                return list.Any(x => x.DatabaseId == processedNode.Id && x.ObjectType.Equals(areaSupport.TypeString));
            return list.Any(x => x.ParentId == processedNode.Id && x.ObjectType.Equals(processedNode.ObjectType));
        }

        /// <summary>
        /// HasSubnodes scans the whole containers sequence once per row, so the work grows with the
        /// square of the row count. The Class display name is the TypeString of the handler found
        /// for the row's object type, and the workflow status is looked up by WorkflowStatusId
        /// among the statuses passed in.
        /// </summary>
        public static IList<MenuNodeDTO> Map(IEnumerable<TreeQueryModel> containers, IEnumerable<WorkflowStatuses> workflowStatuses) =>
            containers.Select(x => new MenuNodeDTO
            {
                DisplayName = x.Title,
                RootId = x.DatabaseId,
                Id = $"{x.ObjectType}_{x.Id}",
                ObjectId = x.Id,
                ParentId = x.ParentId,
                MenuParentId = GetMenuParentId(x),
                HasSubnodes = HasSubnodes(x, containers),
                Class = new Persistence.Common.Models.ValueNameDTO
                {
                    Value = x.ObjectType,
                    DisplayName = ObjectTypeHandler.GetByStringObjectType(x.ObjectType, true).TypeString
                },
                Type = new Persistence.Common.Models.ValueNameDTO
                {
                    Value = x.Subtype,
                    DisplayName = x.Subtype
                },
                HasEditPermission = x.HasEditPermission,
                WorkflowStatus = workflowStatuses.GetPublishedWorkflowStatusDTO(x.WorkflowStatusId),
            }).ToList();
    }
}
