/*
 * Maps one row of notification text into an object. The reader constructor calls `Initialize` at
 * once, so the reader must already be positioned on a row. `Initialize` reads four snake_case
 * columns by name into the matching properties.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Notifications
{
    public class NotificationTextObject : IInitializable
    {
        public int NotificationTextId { get; set; }
        public string NotificationTextName { get; set; }
        public string NotificationGroup { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// The parameterless constructor leaves every property at its default, for callers that
        /// call `Initialize` later.
        /// </summary>
        public NotificationTextObject()
        {
        }

        public NotificationTextObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        public void Initialize(DbDataReader dataRow)
        {
            NotificationTextId = dataRow.Field<int>("notification_text_id");
            NotificationTextName = dataRow.Field<string>("notification_text_name");
            NotificationGroup = dataRow.Field<string>("notification_group");
            Text = dataRow.Field<string>("text");
        }

    }
}
