/*
 * Copies a user group's id, name, default flag and metadata into a JSON-serialisable DTO.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Newtonsoft.Json;

namespace Brivitro.Application.Features.Permissions.Models;

public class GroupDTO
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public bool IsDefault { get; set; }
    public MetadataDTO? Metadata { get; set; }

    public GroupDTO(UserGroups userGroup)
    {
        Id = userGroup.UserGroupId;
        Name = userGroup.Name;
        IsDefault = userGroup.Default;
        Metadata = MetadataDTO.From(userGroup);
    }

    /// <summary>
    /// Private parameterless constructor that Newtonsoft.Json uses when deserialising, so JSON
    /// input does not need a UserGroups entity.
    /// </summary>
    [JsonConstructor]
    private GroupDTO()
    {
    }
}
