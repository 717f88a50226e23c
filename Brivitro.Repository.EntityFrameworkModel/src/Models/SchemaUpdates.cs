/*
 * Entity for one schema update of a database: description with author and date, repository login,
 * and the connection's database name, host, user and DBMS version. Datetime is nullable while the
 * description and creation dates are not.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class SchemaUpdates
    {
        public int UpdateId { get; set; }
        public string Description { get; set; }
        public int DatabaseId { get; set; }
        public string DescriptionBy { get; set; }
        public DateTime? Datetime { get; set; }
        public DateTime DescriptionDate { get; set; }
        public string RepositoryLogin { get; set; }
        public string ConnectionDatabaseName { get; set; }
        public string ConnectionHost { get; set; }
        public string ConnectionUser { get; set; }
        public string ConnectionDbmsVersion { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
