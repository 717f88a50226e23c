/*
 * Holds a node's materialization setting from the manifest config.
 */
namespace Brivitro.DBTConnector.ParserModels
{
    public class ConfigModel
    {
        public string Materialized { get; set; }
    }
}
