/*
 * Wraps a status string as a value/display-name pair, with the raw string as the value and the
 * parsed status's long form as the display name. Unlike the class and DBMS helpers, it has no null
 * check before parsing.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Tools;

public class StatusService
{
    public static ValueNameDTO GetStatus(string status)
    {
        var statusHelper = new ValueNameDTO();
        var statusType = ObjectStatusEnum.GetStatusFromString(status);

        statusHelper.Value = status;
        statusHelper.DisplayName = ObjectStatusEnum.StatusToLongString(statusType);

        return statusHelper;
    }
}
