/*
 * Adjusts the paging window of OffsetLimitParameters in place when earlier nodes have used up part
 * of it.
 */
using Brivitro.Repository.Services.Parameters;


namespace Brivitro.Repository.Services.Features.Menus.Tools;

public class BaseNodeServiceOperations
{
    public void ModifyLocalOffset(OffsetLimitParameters parameters, int offsetModifier)
    {
        var localOffset = parameters.Offset - offsetModifier;
        // A null offset stays null; an offset of 3 with modifier 5 gives -2, which is stored as
        // null.
        parameters.Offset = (localOffset >= 0) ? localOffset : null;
    }

    public void ModifyLocalLimit(OffsetLimitParameters parameters, int limitModifier)
    {
        var localLimit = parameters.Limit - limitModifier;
        parameters.Limit = (localLimit >= 0) ? localLimit : null;
    }

    public bool AppendNode(OffsetLimitParameters parameters)
    {
        // A null limit compares false, so nothing is appended.
        return (parameters.Limit > 0 && (parameters.Offset == 0 || parameters.Offset == null));
    }
}
