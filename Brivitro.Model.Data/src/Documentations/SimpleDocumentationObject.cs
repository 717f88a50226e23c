/*
 * Maps the current DbDataReader row to a minimal documentation identity, reading database_id as an
 * int and title as a string.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Documentations
{
    public class SimpleDocumentationObject : IInitializable
    {
        public int DatabaseId { get; set; }
        public string Title { get; set; }

        public SimpleDocumentationObject()
        {
        }

        public SimpleDocumentationObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            DatabaseId = data.Field<int>("database_id");
            Title = data.Field<string>("title");
        }
    }
}
