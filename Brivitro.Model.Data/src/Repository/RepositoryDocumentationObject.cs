/*
 * Maps a documentation row (title, type, database id, DBMS version and class) from a DbDataReader.
 * The reader constructor delegates to Initialize, and the parameterless one leaves every property
 * at its default.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Repository {
    public class RepositoryDocumentationObject : IInitializable {
        public string Title { get; set; }
        public string Type { get; set; }
        public int DatabaseId { get; set; }
        public string DBMSVersion { get; set; }
        public string DatabaseClass { get; set; }

        public RepositoryDocumentationObject()
        {

        }

        public RepositoryDocumentationObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Virtual, so derived types can read extra columns. The column named class lands in
        /// DatabaseClass.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            this.Title = data.Field<string>("title");
            this.Type = data.Field<string>("type");
            this.DatabaseId = data.Field<int>("database_id");
            this.DBMSVersion = data.Field<string>("dbms_version");
            this.DatabaseClass = data.Field<string>("class");
        }
    }
}
