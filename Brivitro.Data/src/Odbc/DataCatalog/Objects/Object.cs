/*
 * Identifies a catalog object by schema, catalog and name, each of which may be null.
 */
using System;

namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class Object
    {
        public string Schema { get; set; }
        public string Catalog { get; set; }
        public string Name { get; set; }
    }
}
