/*
 * Holds one row's object id and title with its description in two forms, the stored description
 * and its plain-text counterpart, read from description and description_plain by Initialize, which
 * the data constructor calls.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.History
{
    public class ObjectWithTitleAndHtmlDescriptionHistory:IInitializable
    {
        public ObjectWithTitleAndHtmlDescriptionHistory() { }

        public ObjectWithTitleAndHtmlDescriptionHistory(DbDataReader data)
        {
            Initialize(data);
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
            DescriptionPlain = data.Field <string>("description_plain");
        }
    }
}
