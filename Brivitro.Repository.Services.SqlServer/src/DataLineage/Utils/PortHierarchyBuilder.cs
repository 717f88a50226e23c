/*
 * Turns the element-to-link-flag dictionary into a tree of lineage ports. Roots are the entries
 * without a parent, and each node's children are the entries whose ParentObjectId equals that
 * node's ObjectId, ordered by DefaultSort at every level.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils
{
    public class PortHierarchyBuilder
    {
        public static List<DataLineagePort> Build(Dictionary<BaseAssetQueryModel, bool> elements)
        {
            return Build(elements, null);
        }

        /// <summary>
        /// Every level rescans the whole dictionary. An entry whose parent is not in the dictionary
        /// is never reached from a root, so it is left out, and the parent match uses the ID only,
        /// not the type.
        /// </summary>
        private static List<DataLineagePort> Build(Dictionary<BaseAssetQueryModel, bool> elements, int? parentId)
        {
            return elements
                .Where(el => el.Key.ParentObjectId == parentId)
                .DefaultSort()
                .Select(el => new DataLineagePort
                {
                    PortId =  DataLineageKeyCreator.GetKey(el.Key.ObjectType, el.Key.ObjectId),
                    Object = new LinkedAssetObjectDTOBuilder(el.Key)
                        .BuildDefault()
                        .GetDTO(),
                    HasLink = el.Value,
                    Children = Build(elements, el.Key.ObjectId),
                })
                .ToList();
        }
    }
}
