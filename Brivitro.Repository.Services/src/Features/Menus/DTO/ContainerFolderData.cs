/*
 * Describes one folder in the container menu tree: the object type and subtype it groups, its list
 * name, sort position, item count and icon.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.Services.Features.Menus.DTO;

public class ContainerFolderData : IObjectTypeSortable
{
    public string ObjectType { get; set; }
    public string ObjectSubType { get; set; }
    public string ListName { get; set; }
    public int Sort { get; set; }
    public int Count { get; set; }
    public int IconId { get; set; }
}
