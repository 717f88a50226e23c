/*
 * Static helpers for paging a menu list in which folders and their items share one row sequence.
 * GetFoldersCountToRemove and GetLocalOffset turn a combined row offset into a count of folders to
 * skip and an offset over items only. PushFolders then interleaves the remaining folders with
 * their items, and LimitResult cuts the list to the page size.
 */
using Brivitro.Repository.Services.Features.Menus.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Tools
{
    public class ContainerItemTools
    {
        public static List<MenuNodeDTO> PushFolders(IEnumerable<MenuNodeDTO> folders, IList<MenuNodeDTO> items, bool hasIncludedAdditionalItem)
        {
            if (folders == null || folders.Count() == 0)
                throw new ArgumentException("Folders list can not be null or empty.");

            var result = new List<MenuNodeDTO>();

            var firstFolder = folders.First();
            var firstItem = items.FirstOrDefault();
            // When the extra leading item has a different class than the first folder, the other
            // items of that class go first and their leading element is left out.
            if (hasIncludedAdditionalItem && firstItem?.Class?.Value?.Equals(firstFolder.Class.Value) == false)
            {
                var foldersWithSameClass = items.Where(x => x.Class.Value.Equals(firstItem.Class.Value));
                if (foldersWithSameClass.Count() > 1)
                    result.AddRange(foldersWithSameClass.Skip(1));
            }

            foreach (var folder in folders)
            {
                var subItems = items.Where(x => x.MenuParentId.Equals(folder.Id))?.ToList();
                // If the page starts inside the first folder and the extra leading item shares
                // that folder's type, the folder header and its first item are not added again;
                // only the rest of its items are added.
                if (result.Count == 0
                    && subItems.Count > 1
                    && hasIncludedAdditionalItem
                    && folders.FirstOrDefault().Equals(folder)
                    && items.FirstOrDefault().Type.Value.Equals(folder.Type.Value))
                    result.AddRange(subItems.Skip(1));
                else
                {
                    result.Add(folder);
                    result.AddRange(subItems);
                }
            }
            return result == null ? null : result.ToList();
        }

        public static List<MenuNodeDTO> LimitResult(List<MenuNodeDTO> items, int? limit)
        {
            var itemsCount = items?.Count ?? 0;
            if (limit == null || limit == 0 || items == null || itemsCount == 0)
                return items;
            if (itemsCount < limit) return items;
            // Trims in place and returns the same list. For example, 7 items with a limit of 5
            // removes 2 items starting at index 5; a null or zero limit leaves the list whole.
            items.RemoveRange((int)limit, itemsCount - (int)limit);
            return items;
        }

        public static int? GetLocalOffset(ContainerTreeParameters parameters, IEnumerable<MenuNodeDTO> folders)
        {
            var foldersCountToRemove = GetFoldersCountToRemove(parameters, folders);
            // Subtracts the skipped folder rows so that the offset counts items only; a null
            // offset stays null and zero stays zero. With the example in GetFoldersCountToRemove,
            // an offset of 5 becomes 5 - 2 = 3.
            return parameters.Offset != null
                ? parameters.Offset != 0
                    ? parameters.Offset - foldersCountToRemove
                    : 0
                : null;
        }

        public static int GetFoldersCountToRemove(
            ContainerTreeParameters parameters,
            IEnumerable<MenuNodeDTO> folders)
        {
            var skippedFoldersCount = 0;
            var itemsInFolder = 0;
            if (parameters == null || parameters.Offset == null || parameters.Offset == 0 || folders == null || folders.Count() == 0)
                return skippedFoldersCount;

            foreach (var folder in folders)
            {
                // Each folder takes one row for itself, plus one per object when its Id is in
                // ExpandedNodesIds. Example: offset 5, folder A expanded with 3 objects, then
                // folder B collapsed. A brings the total to 4 and B brings it to 5, which reaches
                // the offset, so 2 is returned.
                itemsInFolder = itemsInFolder + (parameters?.ExpandedNodesIds?.Any(x => x.Equals(folder.Id)) == true ? (int)folder.ObjectsCount : 0);
                itemsInFolder++;
                skippedFoldersCount++;
                if (parameters?.Offset <= itemsInFolder)
                    break;
            }
            return skippedFoldersCount;
        }
    }
}
