/*
 * Holds one table's id, title and two description forms, read by name from the current
 * DbDataReader row either at construction or through a later Initialize call.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.History
{
    public class TableTitleAndDescription : IInitializable
    {
        /// <summary>
        /// Leaves TableId at 0 and the three strings null until Initialize runs.
        /// </summary>
        public TableTitleAndDescription()
        { }

        public TableTitleAndDescription(DbDataReader data)
        {
            Initialize(data);

        }
        public int TableId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }

        /// <summary>
        /// Every string keeps whatever Field returns for its column, with no fallback value.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            TableId = data.Field<int>("table_id");
            Title = data.Field<string>("title");
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
        }
    }
}
