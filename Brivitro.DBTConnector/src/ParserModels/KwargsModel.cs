using System.Collections.Generic;

namespace Brivitro.DBTConnector.ParserModels
{
    /// <summary>
    /// Arguments of a generic test; each test kind fills only the fields it uses.
    /// </summary>
    public class KwargsModel
    {
        public List<object> Values { get; set; }  //for accepted_values test
        public string To { get; set; }            //for relationship test
        public string Field { get; set; }         //for relationship test
        public string Column_name { get; set; }	  //for not_null, unique and relationship test
        public string Model { get; set; }         //for relationship test
    }
}
