/*
 * Pairs a linked asset with the user ids in AsigneedUserIds and the time its workflow status last
 * changed.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Persistence.Common.Models;
using System;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Workflows.Models;

public class WorkflowAssetDTO
{
    public LinkedAssetObjectDTO Asset { get; set; }
    public IEnumerable<int> AsigneedUserIds { get; set; }
    [DateTimeUtc]
    public DateTime? LastStatusModificationDate { get; set; }
}
