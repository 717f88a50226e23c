/*
 * Holds an object's title and its HTML and plain descriptions, keyed by object_id, as read from
 * one data reader row. The reader constructor fills it at once, while the parameterless one leaves
 * every value at its default until Initialize is called.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.History
{
    public class ObjectWithTitleAndHTMLDescriptionHistory : IInitializable
    {
        public ObjectWithTitleAndHTMLDescriptionHistory()
        {

        }

        public ObjectWithTitleAndHTMLDescriptionHistory(DbDataReader data)
        {
            this.Initialize(data);
        }

        public int ObjectId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }

        public void Initialize(DbDataReader data)
        {
            ObjectId = data.Field<int>("object_id");
            Title = data.Field<string>("title");
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
        }
    }
}
