/*
 * Links two merged nodes with the column names that join them.
 */
namespace Brivitro.DBTConnector.Models
{
    public class Relationship
    {
        public Node PKNode { get; set; }
        public Node FKNode { get; set; }
        public string PKColumnName { get; set; }
        public string FKColumnName { get; set; }
    }
}
