/*
 * Records an element and its chain of ancestors in a shared dictionary that maps each element to a
 * link flag. The starting element gets the caller's flag, and each ancestor is added with false.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils
{
    public class ElementParentCollector
    {
        public static void Build(BaseAssetQueryModel element, IList<BaseAssetQueryModel> allElements, Dictionary<BaseAssetQueryModel, bool> cachedElements, bool hasLink)
        {
            if (element == null || allElements == null || cachedElements == null)
            {
                return;
            }

            // A seen element stops the walk, which also ends cyclic parent chains. Its flag can be
            // raised to true but never lowered.
            if (cachedElements.ContainsKey(element))
            {
                if (hasLink)
                {
                    cachedElements[element] = true;
                }
                return;
            }

            cachedElements.Add(element, hasLink);

            if (!element.ParentObjectId.HasValue)
            {
                return;
            }

            // If the parent is absent, FirstOrDefault gives null and the recursive call returns at
            // the null check.
            var parent = allElements.FirstOrDefault(el => el.ObjectId == element.ParentObjectId.Value);
            Build(parent, allElements, cachedElements, false);
        }
    }
}
