/*
 * Three system event states; with no explicit values, PROCESSING, SUCCEEDED and FAILED take 0, 1
 * and 2 in declaration order.
 */
namespace Brivitro.Persistence.Features.SystemEvents.Models;

public enum SystemEventEnum
{
    PROCESSING,
    SUCCEEDED,
    FAILED,
}
