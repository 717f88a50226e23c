/*
 * Lists the ids a node depends on, in manifest order.
 */
using System.Collections.Generic;

namespace Brivitro.DBTConnector.ParserModels
{
    public class DependsOnModel
    {
        public List<string> Nodes { get; set; }
    }
}
