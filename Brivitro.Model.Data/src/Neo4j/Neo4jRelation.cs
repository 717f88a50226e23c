/*
 * Holds a link between a foreign-key table and a primary-key table. `Name` joins the two table
 * names with an underscore, so "Order" and "Customer" give "Order_Customer". Both object types
 * start as "MANY".
 */
namespace Brivitro.Model.Data.Neo4j
{
    public class Neo4jRelation
    {
        public Neo4jRelation(string fktable, string pktable, string fktableSchema, string pkTableSchema)
        {
            FkTable = fktable;
            PkTable = pktable;
            Name = fktable + "_" + pktable;
            FkTableSchema = fktableSchema;
            PkTableSchema = pkTableSchema;
            PkObjectType = "MANY";
            FkObjectType = "MANY";
        }

        public string FkTable { get; set; }
        public string PkTable { get; set; }
        public string Name { get; set; }
        public string FkTableSchema { get; set; }
        public string PkTableSchema { get; set; }
        public string PkObjectType { get; set; }
        public string FkObjectType { get; set; }
    }
}
