/*
 * Source record deserialized from the manifest's sources map, or built by Manifest from a seed
 * node.
 */
namespace Brivitro.DBTConnector.ParserModels
{
    public class Source
    {
        public string Database { get; set; }              //manifest.json
        public string Schema { get; set; }                //manifest.json
        public string Package_name { get; set; }          //manifest.json
        public string Name { get; set; }                  //manifest.json
        public string Source_description { get; set; }    //manifest.json
        public string Indentifier { get; set; }           //manifest.json
        public string Relation_name { get; set; }
        public string unique_id { get; set; }             //manifest.json
    }
}
