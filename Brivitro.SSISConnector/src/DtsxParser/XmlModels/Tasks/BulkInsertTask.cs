using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    /// <summary>
    /// The BulkInsertTask:BulkInsertTaskData element of a Bulk Insert task. Both connection names
    /// hold the DTSID of a package connection manager.
    /// </summary>
    [XmlType(Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask")]
    public class BulkInsertTask
    {
        [XmlAttribute(AttributeName = "SourceConnectionName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask")]
        public string SourceConnectionName { get; set; }

        [XmlAttribute(AttributeName = "DestinationConnectionName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask")]
        public string DestinationConnectionName { get; set; }

        [XmlAttribute(AttributeName = "DestinationTableName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask")]
        public string DestinationTableName { get; set; }
    }
}
