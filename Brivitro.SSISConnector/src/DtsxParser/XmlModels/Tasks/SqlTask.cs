using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    /// <summary>
    /// The SQLTask:SqlTaskData element of an Execute SQL task. SqlStatementSourceType is absent
    /// in the file for direct input and then stays Direct.
    /// </summary>
    [XmlType(Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask")]
    public class SqlTask
    {
        [XmlAttribute(AttributeName = "Connection", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask")]
        public string Connection { get; set; }

        [XmlAttribute(AttributeName = "SqlStatementSource", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask")]
        public string SqlStatementSource { get; set; }

        [XmlAttribute(AttributeName = "SqlStatementSourceType", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask")]
        public Shared.SourceTypeEnum SqlStatementSourceType { get; set; } = Shared.SourceTypeEnum.Direct;
    }
}
