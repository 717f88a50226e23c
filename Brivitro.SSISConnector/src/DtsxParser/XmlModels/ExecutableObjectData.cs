/*
 * Maps an executable's ObjectData element: the element name and namespace decide whether Item
 * becomes bulk insert, SQL or pipeline data, which TaskFactory tells apart with type tests, and
 * any other content leaves Item null.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ExecutableObjectData
    {
        [XmlElement(Type = typeof(XmlModels.Tasks.BulkInsertTask), ElementName = "BulkInsertTaskData", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask")]
        [XmlElement(Type = typeof(XmlModels.Tasks.SqlTask), ElementName = "SqlTaskData", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask")]
        [XmlElement(Type = typeof(XmlModels.Tasks.Pipeline), ElementName = "pipeline", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item { get; set; }

    }
}
