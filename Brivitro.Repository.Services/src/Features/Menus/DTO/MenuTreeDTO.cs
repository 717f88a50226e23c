/*
 * Wraps a list of menu nodes with a count and the ids of expanded nodes; the constructor starts
 * both lists empty rather than null.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Menus.DTO;

public class MenuTreeDTO
{
    public MenuTreeDTO()
    {
        Nodes = new List<MenuNodeDTO>();
        ExpandedNodesIds = new List<string>();
    }

    public int Count { get; set; }
    public List<string> ExpandedNodesIds { get; set; }
    public List<MenuNodeDTO> Nodes { get; set; }
}
