/*
 * Holds one menu tree node as returned to callers: its string id and parent links, class, type,
 * status and source name pairs, display flags, counts and workflow status.
 */
using System;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Menus.DTO;

public class MenuNodeDTO
{
    public string DisplayName { get; set; }
    public string Id { get; set; }
    public string MenuParentId { get; set; }
    public int RootId { get; set; }
    public int? ObjectId { get; set; }
    public int? ParentId { get; set; }
    public ValueNameDTO Class { get; set; }
    public ValueNameDTO Type { get; set; }
    public ValueNameDTO Status { get; set; }
    public ValueNameDTO Source { get; set; }
    public bool? ShowSchema { get; set; }
    public bool? ShowSchemaOverride { get; set; }
    public int? IconId { get; set; }
    public int? ObjectsCount { get; set; }
    public bool? IsTerm { get; set; }
    /// <summary>
    /// Defaults to true, so a node built without setting this flag is treated as having children
    /// until a builder sets it otherwise.
    /// </summary>
    public bool HasSubnodes { get; set; } = true;
    public bool? HasEditPermission { get; set; }
    public WorkflowStatusDTO WorkflowStatus { get; set; }
    public string DatabaseType { get; set; }
}
