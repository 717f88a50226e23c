/*
 * Adds the id and object type of the widget's target to the base counters. Initialize hides the
 * base method rather than overriding it, so a call through a BaseFeedbackWidgetDataObject
 * reference reads only the counters.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.FeedbackWidgetData
{
    public class FeedbackWidgetDataObject : BaseFeedbackWidgetDataObject, IInitializable
    {
        public int Id { get; set; }
        public string ObjectType { get; set; }

        public new void Initialize(DbDataReader dataRow)
        {
            this.Id = dataRow.Field<int>("id");
            this.ObjectType = dataRow.Field<string>("object_type");
            base.Initialize(dataRow);
        }
    }
}
