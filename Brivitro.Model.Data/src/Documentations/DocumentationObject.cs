/*
 * Holds one documentation's id, title and source details, read from a DbDataReader row.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Documentations
{
    /// <summary>
    /// A documentation (database) of the repository: its id, title and where it comes from.
    /// </summary>
    public class DocumentationObject : IInitializable
    {
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Host { get; set; }
        public string Name { get; set; }

        public DocumentationObject() { }

        public DocumentationObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            // The id and title use Field, so a query must return them; type, host and name use
            // FieldOrDefault and stay null when a query leaves them out.
            DatabaseId = data.Field<int>("database_id");
            Title = data.Field<string>("title");
            Type = data.FieldOrDefault<string>("type");
            Host = data.FieldOrDefault<string>("host");
            Name = data.FieldOrDefault<string>("name");
        }
    }
}
