/*
 * Optional paging input; when values are set, data annotation validation rejects a negative offset
 * or limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Parameters;

public class OffsetLimitParameters
{
    [Range(0, int.MaxValue)]
    public int? Offset { get; set; }
    [Range(0, int.MaxValue)]
    public int? Limit { get; set; }
}
