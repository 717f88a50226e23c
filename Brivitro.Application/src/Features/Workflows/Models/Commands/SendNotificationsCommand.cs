/*
 * Immutable request naming objects by type, subtype and ids, plus a status and a user.
 */
using Brivitro.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Application.Features.Workflows.Models.Commands;

public class SendNotificationsCommand
{
    public SharedObjectTypeEnum.ObjectType ObjectType { get; init; }
    public string ObjectSubtype { get; init; }
    /// <summary>
    /// When validated, StatusId must be at least 1 and ObjectIds must be present with at least one
    /// id.
    /// </summary>
    [Range(1, int.MaxValue)]
    public int StatusId { get; init; }
    [Required]
    [MinLength(1)] 
    public IEnumerable<int> ObjectIds { get; init; }
    public int UserId { get; init; }
}
