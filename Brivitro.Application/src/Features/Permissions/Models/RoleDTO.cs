/*
 * Copies a role's id, name, description and default flag into a JSON-serialisable DTO.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Newtonsoft.Json;

namespace Brivitro.Application.Features.Permissions.Models;

public class RoleDTO
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public bool Default { get; set; }

    /// <summary>
    /// A null role leaves every property at its default: Id 0, Name and Description null, Default
    /// false.
    /// </summary>
    public RoleDTO(Roles? role)
    {
        if(role is not null)
        {
            Id = role.RoleId;
            Name = role.Name;
            Description = role.Description;
            Default = role.Default;
        }
    }

    [JsonConstructor]
    private RoleDTO()
    {
    }
}
