/*
 * Carries the comment, warning and to-do counters of a feedback widget, copied as ints from five
 * columns of one data reader row. Open warnings and to-dos are counted separately from their
 * totals, and FeedbackWidgetDataObject adds identity columns on top.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.FeedbackWidgetData
{
    public class BaseFeedbackWidgetDataObject : IInitializable
    {
        public int CommentsCount { get; set; }
        public int OpenWarningsCount { get; set; }
        public int WarningsCount { get; set; }
        public int OpenTodosCount { get; set; }
        public int TodosCount { get; set; }

        public void Initialize(DbDataReader dataRow)
        {
            this.CommentsCount = dataRow.Field<int>("comments_count");
            this.OpenWarningsCount = dataRow.Field<int>("open_warnings_count");
            this.WarningsCount = dataRow.Field<int>("warnings_count");
            this.OpenTodosCount = dataRow.Field<int>("open_todos_count");
            this.TodosCount = dataRow.Field<int>("todos_count");
        }
    }
}
