/*
 * Turns tree query rows into MenuNodeDTO objects, delegating node construction to
 * DataDictionaryMenuNodeDTOBuilder. GetPermittedObjectsOnly narrows a query by database
 * permissions before it runs. The Select methods then choose a builder method from the tree type
 * or from each row's object type. Container items are routed to table-, procedure- and
 * report-like, term, glossary, database, reporting or lookup nodes, with parent ids from
 * ContainerItemNodeTools.GetMenuParentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.Builders;
using Brivitro.Repository.Services.Features.Menus.Domains.Tools;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Application.Common.ObjectTypesSupport;

namespace Brivitro.Repository.Services.Features.Menus.Extensions
{
    public static class DataDictionaryMenuNodeDTOExtensions
    {
        /// <summary>
        /// With All set, the query is returned unchanged; otherwise only rows whose DatabaseId is
        /// in the list are kept, so an empty id list yields no rows. The filter is added to the
        /// IQueryable, so it applies when the query runs.
        /// </summary>
        public static IQueryable<TreeQueryModel> GetPermittedObjectsOnly(this IQueryable<TreeQueryModel> source, (bool All, IEnumerable<int> DatabaseIds) permissions)
        {
            if (permissions.All)
            {
                return source;
            }

            return source.Where(x => permissions.DatabaseIds.Contains(x.DatabaseId));
        }

        /// <summary>
        /// Each tree type picks one builder method. Glossaries pass HasChildren, falling back to
        /// true when it is null; databases and reportings always pass true. An unlisted tree type
        /// yields an empty sequence, and the Select branches are built only as the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<MenuNodeDTO> SelectMenuNodeDTO(this IEnumerable<TreeQueryModel> source, MenuTreeType treeType)
        {
            // One builder instance serves every row of the selected sequence.
            var dtoBuilder = new DataDictionaryMenuNodeDTOBuilder();

            return treeType switch
            {
                MenuTreeType.Glossaries => source.Select(glossary => dtoBuilder.BuildGlossary(glossary, null, glossary.HasChildren ?? true)),
                MenuTreeType.DataDictionary => source.Select(database => dtoBuilder.BuildFromDatabase(database, null, true)),
                MenuTreeType.Reporting => source.Select(reporting => dtoBuilder.BuildFromDatabase(reporting, null, true)),

                MenuTreeType.ReferencesData => source.Select(dtoBuilder.BuildReferencesData),

                _ => Array.Empty<MenuNodeDTO>(),
            };
        }
        
        /// <summary>
        /// Builds one entry node: a glossary entry under menuParentId for glossary trees, or a
        /// reference-data node for reference-data trees. Other tree types get a bare MenuNodeDTO
        /// whose HasSubnodes is still true.
        /// </summary>
        public static MenuNodeDTO SelectEntryDTOBuilder(this EntryTreeQueryModel source, string menuParentId, MenuTreeType treeType, IEnumerable<WorkflowStatuses> workflowStatuses)
        {
            var dtoBuilder = new DataDictionaryMenuNodeDTOBuilder();

            return treeType switch
            {
                MenuTreeType.Glossaries => dtoBuilder.BuildGlossaryEntry(source, menuParentId, workflowStatuses),
                MenuTreeType.ReferencesData => dtoBuilder.BuildReferenceDataNode(source, workflowStatuses),

                _ => new MenuNodeDTO(),
            };
        }

        /// <summary>
        /// Builds every row through the general Build method with no parent id, creating a new
        /// builder for each row.
        /// </summary>
        public static IEnumerable<MenuNodeDTO> SelectDTO(this IEnumerable<TreeQueryModel> source)
        {
            return source.Select(x => new DataDictionaryMenuNodeDTOBuilder().Build(x, null));
        }

        /// <summary>
        /// Walks container items in order and builds one node for each item whose type matches a
        /// branch. Items with a null ObjectType or an unmatched type are skipped, so the result can
        /// be shorter than the input. glossaryTermCodes holds the ObjectType values that mark
        /// glossary terms.
        /// </summary>
        public static IEnumerable<MenuNodeDTO> SelectDTO(this IEnumerable<ContainerTreeQueryModel> items,
            IList<ContainerLink> containerLinks, IList<string> glossaryTermCodes, IEnumerable<WorkflowStatuses> workflowStatuses)
        {
            var menuChildren = new List<MenuNodeDTO>();
            var dtoBuilder = new DataDictionaryMenuNodeDTOBuilder();

            foreach (var item in items)
            {
                if (item.ObjectType != null)
                {
                    var itemType = SharedObjectTypeEnum.StringToType(item.ObjectType);
                    // Table-, procedure- and report-like objects are tested first, so they never
                    // reach the term or glossary branches.
                    if (SharedObjectTypeEnum.IsTableLikeObject(itemType) || SharedObjectTypeEnum.IsProcedureLikeObject(itemType) || SharedObjectTypeEnum.IsReportLikeObject(itemType))
                    {
                        menuChildren.Add(dtoBuilder.BuildWithContainerData(item));
                    }
                    else if (glossaryTermCodes.Contains(item.ObjectType))
                    {

                        // Term items are rebuilt as entry rows with the item's Subtype as their
                        // ObjectType, and their parent is that subtype's term folder, e.g. subtype
                        // "abc" gives "TERM_ABCF".
                        menuChildren.Add(dtoBuilder.BuildGlossaryEntry(
                            new EntryTreeQueryModel
                            {
                                DatabaseId = item.DatabaseId,
                                Id = item.Id,
                                Name = item.Name,
                                Title = item.Title,
                                ParentId = item.ParentId,
                                ObjectType = item.Subtype,
                                OrdinalPosition = item.OrdinalPosition,
                                IconId = item.IconId,
                                WorkflowStatusId = item.WorkflowStatusId
                            },
                            ContainerItemNodeTools.GetMenuParentId(item.Subtype, true),
                            workflowStatuses, true));
                    }
                    else if(SharedObjectTypeEnum.StringToType(item.ObjectType) == SharedObjectTypeEnum.ObjectType.Glossary)
                    {
                        // The glossary node's parent is the folder id derived from the item's own
                        // object type string.
                        menuChildren.Add(dtoBuilder.BuildGlossary(item, menuParentId: ContainerItemNodeTools.GetMenuParentId(item.ObjectType)));
                    }
                    else if(SharedObjectTypeEnum.StringToType(item.ObjectType) == SharedObjectTypeEnum.ObjectType.Database
                        || SharedObjectTypeEnum.StringToType(item.ObjectType) == SharedObjectTypeEnum.ObjectType.Reporting)
                    {
                        // GetMenuParentId returns the shared DATABASEF folder for both kinds only
                        // when ObjectType is exactly "DATABASE" or "REPORTING"; other spellings
                        // get their own folder id.
                        menuChildren.Add(dtoBuilder.BuildFromDatabase(item, menuParentId: ContainerItemNodeTools.GetMenuParentId(item.ObjectType)));
                    }
                    else if(SharedObjectTypeEnum.StringToType(item.ObjectType) == SharedObjectTypeEnum.ObjectType.Lookup)
                    {
                        // Lookups keep their own ObjectType and are built as reference-data nodes,
                        // parented to the folder derived from that type.
                        menuChildren.Add(dtoBuilder.BuildReferenceDataNode(
                            new EntryTreeQueryModel
                            {
                                DatabaseId = item.DatabaseId,
                                Id = item.Id,
                                Name = item.Name,
                                Title = item.Title,
                                ParentId = item.ParentId,
                                ObjectType = item.ObjectType,
                                OrdinalPosition = item.OrdinalPosition,
                                IconId = item.IconId,
                                WorkflowStatusId = item.WorkflowStatusId
                            }, workflowStatuses, menuParentId: ContainerItemNodeTools.GetMenuParentId(item.ObjectType)));
                    }
                }
            }

            return menuChildren;
        }

        /// <summary>
        /// Null or empty input gives an empty array; otherwise each folder row becomes a folder
        /// node as the sequence is enumerated.
        /// </summary>
        public static IEnumerable<MenuNodeDTO> SelectFolderDTO(this IEnumerable<ContainerFolderData> foldersData)
        {
            var dtoBuilder = new DataDictionaryMenuNodeDTOBuilder();

            if (foldersData.IsNullOrEmpty())
            {
                return Array.Empty<MenuNodeDTO>();
            }
            else
            {
                return foldersData.Select(dtoBuilder.BuildFolderNode);
            }
        }
    }
}
