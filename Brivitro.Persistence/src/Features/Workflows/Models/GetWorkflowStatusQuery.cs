/*
 * Carries a status id, an object type and subtype, and a set of object ids as query input.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Workflows.Models;

public class GetWorkflowStatusQuery
{
    public int StatusId { get; set; }
    public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
    public IEnumerable<int> ObjectIds { get; set; }
    public string ObjectSubtype { get; set; }
}
