/*
 * User data produced by UserDTOBuilder. Id is -1 when the builder got no id, and DisplayName is
 * only set from a Licenses entity.
 */
using Brivitro.Application.Common.Models;

namespace Brivitro.Repository.Services.Features.Users.DTO;
public class UserDTO
{
    public string Login { get; set; }
    public int Id { get; set; }
    public string Name { get; set; }
    public string DisplayName { get; set; }
    public string Email { get; set; }
    public string Avatar { get; set; }
    public string Source { get; set; }
    public string ExternalId { get; set; }
    public MetadataDTO Metadata { get; set; }
}
