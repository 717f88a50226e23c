/*
 * Holds the name, schema, type and subtype of one database object. The two constructors differ
 * only in `Description`, which the shorter one leaves null.
 */
namespace Brivitro.Model.Data.Neo4j
{
    public class Neo4jObject
    {
        public Neo4jObject(string name, string schema, string type, string subtype)
        {
            Name = name;
            Schema = schema;
            Type = type;
            Subtype = subtype;
        }

        public Neo4jObject(string name, string schema, string type, string subtype, string description)
        {
            Name = name;
            Schema = schema;
            Type = type;
            Subtype = subtype;
            Description = description;
        }

        public string Name { get; set; }
        public string Schema { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
        public string Description { get; set; }
    }
}
