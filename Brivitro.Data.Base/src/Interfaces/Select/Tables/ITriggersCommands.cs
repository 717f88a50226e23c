/*
 * Declares the trigger queries: the triggers of one table, optionally excluding a status, and the
 * feedback-widget data of one trigger, each optionally inside a caller's transaction.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Model.Data.Tables.Triggers;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    public interface ITriggersCommands
    {
        List<TriggerObject> GetTriggers(int tableId, string notWithStatus = null, DbTransaction transaction = null);
        FeedbackWidgetDataObject GetTriggerFeedbackWidgetData(int triggerId, DbTransaction transaction = null);
    }
}
