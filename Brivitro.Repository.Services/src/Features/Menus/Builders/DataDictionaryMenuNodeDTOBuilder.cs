/*
 * Builds MenuNodeDTO tree nodes from query rows: database and glossary roots, reference data,
 * single objects, classifications with their fields and values, glossary entries and folders. Each
 * Build method creates a fresh node, stores it in the shared result field and returns it.
 * BuildWithContainerData relies on that field to adjust the node Build has just made, so calls on
 * one instance must not overlap. Node ids encode the node kind and the object id. A child's
 * MenuParentId uses the same scheme as its parent's Id, so the classification, field and value
 * nodes, and the per-type folders and object nodes, link only while those id formats stay in step.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.Menus.Tools;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Features.Menus.Domains.Tools;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Application.Features.Workflows.Extensions;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Menus.Builders;

public class DataDictionaryMenuNodeDTOBuilder
{
    /// <summary>
    /// Created in the constructor rather than passed in, and used by the database and folder
    /// builders for class and type lookups.
    /// </summary>
    private readonly DataDictionaryClassService classService;
    private readonly DataDictionaryTypeService typeService;
    /// <summary>
    /// Holds the node built last; every public builder overwrites it, and BuildWithContainerData
    /// reads it straight after calling Build.
    /// </summary>
    private MenuNodeDTO result;

    public DataDictionaryMenuNodeDTOBuilder()
    {
        classService = new DataDictionaryClassService();
        typeService = new DataDictionaryTypeService();
    }

    /// <summary>
    /// Builds a database root whose RootId and ObjectId are both the database id. For DatabaseId 42
    /// the Id is the database folder prefix followed by "_42".
    /// </summary>
    public MenuNodeDTO BuildFromDatabase(TreeQueryModel database, string menuParentId = null, bool hasSubnodes = true)
    {
        result = new MenuNodeDTO
        {
            Type = typeService.GetDatabaseType(database.Subtype),
            Class = ClassService.GetClass(database.ObjectType),
            HasSubnodes = hasSubnodes,
            DisplayName = database.Title,
            Id = $"{StringIDPrefixes.DatabaseFolderIdentifier}_{database.DatabaseId}",
            RootId = database.DatabaseId,
            ObjectId = database.DatabaseId,
            ShowSchema = database.ShowSchema,
            ShowSchemaOverride = database.ShowSchemaOverride,
            MenuParentId = menuParentId,
            HasEditPermission = database.HasEditPermission
        };
        return result;
    }

    /// <summary>
    /// Unlike the other builders, Id is just the database id as text, and Class is the upper-cased
    /// object type instead of a class lookup. ObjectType must not be null, since ToUpper is called
    /// on it.
    /// </summary>
    public MenuNodeDTO BuildReferencesData(TreeQueryModel database)
    {
        result = new MenuNodeDTO
        {
            Class = new() { Value = database.ObjectType.ToUpper() },
            Type = typeService.GetDatabaseType(database.Subtype),
            DisplayName = database.Title,
            Id = database.DatabaseId.ToString(),
            ObjectId = database.DatabaseId
        };
        return result;
    }

    /// <summary>
    /// Glossary roots get fixed "Glossary" labels for both Type and Class, plus the same "USER"
    /// source and "A" status that BuildGlossaryEntry uses. The Id joins the glossary prefix and the
    /// database id.
    /// </summary>
    public MenuNodeDTO BuildGlossary(TreeQueryModel database, string menuParentId = null, bool hasSubnodes = true)
    {
        result = new MenuNodeDTO
        {
            Type = new() { Value = database.ObjectType, DisplayName = "Glossary" },
            Class = new() { Value = database.ObjectType, DisplayName = "Glossary" },
            HasSubnodes = hasSubnodes,
            DisplayName = database.Title,
            Id = $"{StringIDPrefixes.GlossaryIdentifier}_{database.DatabaseId}",
            RootId = database.DatabaseId,
            ObjectId = database.DatabaseId,
            Source = SourceService.GetSource("USER"),
            Status = StatusService.GetStatus("A"),
            MenuParentId = menuParentId,
            HasEditPermission = database.HasEditPermission
        };
        return result;
    }

    /// <summary>
    /// Builds a leaf node for one object. Id and MenuParentId both come from GetMenuNodeId with the
    /// object's type. Id drops the last character of the folder prefix and uses the object id,
    /// while MenuParentId keeps the full prefix and uses ParentId. For a type whose
    /// FolderIdentifier is "TABLES", object 7 under parent 3 gets Id "TABLE_7" and MenuParentId
    /// "TABLES_3".
    /// </summary>
    public MenuNodeDTO Build(TreeQueryModel nodeData, IEnumerable<WorkflowStatuses> workflowStatuses)
    {
        result = new()
        {
            HasSubnodes = false,
            DisplayName = DisplayNameHelper.GetDisplayNameWithDatabase(nodeData.Schema, nodeData.Name, nodeData.Title, nodeData.DatabaseTitle, ShowSchemaService.GetShowSchema(nodeData.ShowSchema, nodeData.ShowSchemaOverride)),
            Source = SourceService.GetSource(nodeData.Source),
            Status = StatusService.GetStatus(nodeData.Status),
            Class = ClassService.GetClass(nodeData.ObjectType),
            Type = TypeService.GetType(nodeData.ObjectType, nodeData.Subtype),
            Id = GetMenuNodeId(SharedObjectTypeEnum.StringToType(nodeData.ObjectType), false, nodeData.Id),
            RootId = nodeData.DatabaseId,
            ObjectId = nodeData.Id,
            ParentId = nodeData.ParentId,
            MenuParentId = GetMenuNodeId(SharedObjectTypeEnum.StringToType(nodeData.ObjectType), true, nodeData.ParentId.GetValueOrDefault(nodeData.DatabaseId)),
            HasEditPermission = nodeData.HasEditPermission,
            WorkflowStatus = workflowStatuses.GetPublishedWorkflowStatusDTO(nodeData.WorkflowStatusId),
            DatabaseType = nodeData.DatabaseType
        };
        return result;
    }

    /// <summary>
    /// Runs Build with no workflow statuses, then replaces the MenuParentId it set with the
    /// container folder id from ContainerItemNodeTools, keyed by the object type. This string has
    /// to equal the folder Id from BuildFolderNode(ContainerFolderData) for the item to sit under
    /// that folder.
    /// </summary>
    public MenuNodeDTO BuildWithContainerData(TreeQueryModel treeQuery)
    {
        Build(treeQuery, null);
        result.RootId = treeQuery.DatabaseId;
        result.MenuParentId = ContainerItemNodeTools.GetMenuParentId(treeQuery.ObjectType, false);
        return result;
    }

    /// <summary>
    /// Classification root. For classification 5 the Id is "C_5", which is the MenuParentId that
    /// the field overload gives that classification's fields.
    /// </summary>
    public MenuNodeDTO Build(Classification.DTO.ClassificatorDTO classificator)
    {
        result = new()
        {
            HasSubnodes = false,
            DisplayName = classificator.Title,
            RootId = classificator.Id,
            ObjectId = classificator.Id,
            Id = $"C_{classificator.Id}",
            Type = new()
            {
                Value = "DATA_CLASSIFICATION",
                DisplayName = "Data classification"
            },
            Class = new()
            {
                Value = "DATA_CLASSIFICATION",
                DisplayName = "Data classification"
            }
        };
        return result;
    }

    /// <summary>
    /// Field under a classification. For classification 5 and field 12 the Id is "5_F_12", under
    /// parent "C_5", and RootId stays the classification id.
    /// </summary>
    public MenuNodeDTO Build(Classification.DTO.ClassificatorCustomFieldDTO field)
    {
        result = new()
        {
            HasSubnodes = false,
            DisplayName = field.Title,
            RootId = field.ClassificationId,
            ObjectId = field.Id,
            Id = $"{field.ClassificationId}_F_{field.Id}",
            MenuParentId = $"C_{field.ClassificationId}",
            Type = new()
            {
                Value = "FIELD",
                DisplayName = "Field"
            },
            Class = new()
            {
                Value = "FIELD",
                DisplayName = "Field"
            },
        };
        return result;
    }

    /// <summary>
    /// Value under a field. The Id joins the classification id and the raw value text, for example
    /// "5_V_High", and MenuParentId "5_F_12" matches the field node. Two fields of one
    /// classification that share a value text produce the same Id. ObjectId is not set.
    /// </summary>
    public MenuNodeDTO Build(Classification.DTO.ClassificatorCustomFieldDTO field, string value)
    {
        result = new()
        {
            HasSubnodes = false,
            DisplayName = value,
            Id = $"{field.ClassificationId}_V_{value}",
            MenuParentId = $"{field.ClassificationId}_F_{field.Id}",
            Type = new()
            {
                Value = "VALUE",
                DisplayName = "Value"
            },
            Class = new()
            {
                Value = "VALUE",
                DisplayName = "Value"
            },
            RootId = field.ClassificationId
        };
        return result;
    }

    /// <summary>
    /// Class is always the Term type name, while Type is the entry's own ObjectType. The Id is
    /// ObjectType, an underscore and the entry id, with "TERM_" in front when setTermPrefix is
    /// true. An entry of type T with id 9 gets "T_9", or "TERM_T_9".
    /// </summary>
    public MenuNodeDTO BuildGlossaryEntry(EntryTreeQueryModel nodeData, string menuParentId, IEnumerable<WorkflowStatuses> workflowStatuses, bool setTermPrefix = false)
    {
        var prefix = setTermPrefix ? "TERM_" : string.Empty;
        var className = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
        result = new()
        {
            HasSubnodes = false,
            DisplayName = nodeData.Title,
            Class = new() { Value = className, DisplayName = className},
            Type = new() { Value = nodeData.ObjectType, DisplayName = nodeData.ObjectType },
            Id = $"{prefix}{nodeData.ObjectType}_{nodeData.Id}",
            RootId = nodeData.DatabaseId,
            ObjectId = nodeData.Id,
            Source = SourceService.GetSource("USER"),
            Status = StatusService.GetStatus("A"),
            MenuParentId = menuParentId,
            ParentId = nodeData.ParentId,
            IconId = nodeData.IconId,
            HasEditPermission = nodeData.HasEditPermission,
            WorkflowStatus = workflowStatuses.GetPublishedWorkflowStatusDTO(nodeData.WorkflowStatusId)
        };
        return result;
    }

    /// <summary>
    /// Reference-data nodes use the plain lookup id as Id and the database id as both ParentId and
    /// RootId. Class and Type carry only the Lookup type name, without a display name, and
    /// DisplayName is built without a schema.
    /// </summary>
    public MenuNodeDTO BuildReferenceDataNode(EntryTreeQueryModel nodeData, IEnumerable<WorkflowStatuses> workflowStatuses, string menuParentId = null)
    {
        var className = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
        result = new()
        {
            HasSubnodes = false,
            DisplayName = DisplayNameHelper.GetDisplayName(null, nodeData.Name, nodeData.Title),
            Id = nodeData.Id.ToString(),
            ParentId = nodeData.DatabaseId,
            Class = new() { Value = className },
            Type = new() { Value = className },
            Status = StatusService.GetStatus("A"),
            MenuParentId = menuParentId,
            RootId = nodeData.DatabaseId,
            ObjectId = nodeData.Id,
            HasEditPermission = nodeData.HasEditPermission,
            WorkflowStatus = workflowStatuses.GetPublishedWorkflowStatusDTO(nodeData.WorkflowStatusId)
        };
        return result;
    }

    /// <summary>
    /// Folder for one object type under a parent. Its Id uses the full folder prefix and parentId,
    /// so it equals the MenuParentId that Build gives objects of that type whose ParentId, or
    /// DatabaseId when ParentId is null, is parentId.
    /// </summary>
    public MenuNodeDTO BuildFolderNode(SharedObjectTypeEnum.ObjectType objectType, int parentId, bool hasSubnodes)
    {
        result = new MenuNodeDTO
        {
            Id = GetMenuNodeId(objectType, true, parentId),
            DisplayName = SharedObjectTypeEnum.TypeToStringForMenu(objectType),
            HasSubnodes = hasSubnodes,
            RootId = parentId,
            Class = classService.GetNodeClass("FOLDER"),
            Type = typeService.GetFolderType(SharedObjectTypeEnum.TypeToString(objectType)),
            Status = StatusService.GetStatus(ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual)),
            Source = SourceService.GetSource(UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER))
        };
        return result;
    }

    /// <summary>
    /// Container folder whose Id depends only on ObjectSubType and on whether the folder holds Term
    /// objects, not on any parent id. ObjectsCount carries folderData.Count.
    /// </summary>
    public MenuNodeDTO BuildFolderNode(ContainerFolderData folderData)
    {
        var isGlossaryEntry = folderData.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
        result = new MenuNodeDTO
        {
            Id = ContainerItemNodeTools.GetMenuParentId(folderData.ObjectSubType, isGlossaryEntry),
            DisplayName = DisplayNameHelper.GetContainerFolderDisplayName(folderData),
            HasSubnodes = true,
            Class = classService.GetNodeClass("FOLDER"),
            Type = new() { Value = folderData.ObjectType, DisplayName = folderData.ObjectType },
            Status = StatusService.GetStatus(ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual)),
            Source = SourceService.GetSource(UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER)),
            ObjectsCount = folderData.Count,
            IconId = folderData.IconId
        };
        return result;
    }
    /// <summary>
    /// Takes the FolderIdentifier of the registered IDynamicTreeNodeSupport handler for the type. A
    /// folder uses the whole prefix, and other nodes cut its last character with [..^1], so
    /// "TABLES" gives "TABLE_7" for id 7.
    /// </summary>
    private string GetMenuNodeId(SharedObjectTypeEnum.ObjectType? objectType, bool isFolder, int id)
    {
        var objects = ObjectTypeHandler.GetAll<IDynamicTreeNodeSupport>();
        // If no handler matches, prefix is null: a non-folder id then throws on the slice, and a
        // folder id becomes "_" plus the id.
        var prefix = objects?.FirstOrDefault(x => x.ObjectType == objectType)?.FolderIdentifier;
        prefix = isFolder ? prefix : prefix[..^1];
        return $"{prefix}_{id}";
    }
}
