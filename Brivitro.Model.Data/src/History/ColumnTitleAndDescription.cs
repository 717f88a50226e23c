/*
 * Holds one column's id, name, title and description, read by name from the current DbDataReader
 * row either at construction or through a later Initialize call.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.History
{
    public class ColumnTitleAndDescription : IInitializable
    {
        public ColumnTitleAndDescription()
        { }

        public ColumnTitleAndDescription(DbDataReader data)
        {
            Initialize(data);

        }
        public int ColumnId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// No empty-string fallback is applied here, so each string keeps whatever Field returns
        /// for its column.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            ColumnId = data.Field<int>("column_id");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            Description = data.Field<string>("description");
        }
    }
}
