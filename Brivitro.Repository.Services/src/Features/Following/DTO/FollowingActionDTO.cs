/*
 * Follow request naming an object by ID and type string; ObjectType parses that string through
 * FollowingObjectTypeEnum on each read.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Following.DTO;

public class FollowingActionDTO
{
    [Required]
    public int ObjectId { get; set; }
    [Required]
    public string FollowingObjectType { get; set; }

    public FollowingObjectTypeEnum.FollowingObjectType ObjectType =>
        FollowingObjectTypeEnum.StringToType(FollowingObjectType);
}
