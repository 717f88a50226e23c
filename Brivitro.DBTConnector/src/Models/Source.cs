/*
 * Public source or seed record returned by DBTPackage.GetSourceNode and GetSourceNodes. Each value
 * is copied once from a parser Source when the object is constructed. The manifest's snake-case
 * fields map to PascalCase, and Indentifier becomes Identifier.
 */
namespace Brivitro.DBTConnector.Models
{
    public class Source
    {
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string PackageName { get; set; }
        public string SourceDescription { get; set; }
        public string Identifier { get; set; }
        public string RelationName { get; set; }
        public string DBTUniqueId { get; set; }

        public Source(ParserModels.Source source)
        {
            Database = source.Database;
            Schema = source.Schema;
            Name = source.Name;
            PackageName = source.Package_name;
            SourceDescription = source.Source_description;
            Identifier = source.Indentifier;
            RelationName = source.Relation_name;
            DBTUniqueId = source.unique_id;
        }
    }
}
