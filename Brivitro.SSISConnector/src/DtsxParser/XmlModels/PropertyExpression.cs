using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    /// <summary>
    /// A DTS:PropertyExpression element: DTS:Name names the property that the expression (the
    /// element text, for example @[User::ConnectionString]) sets at run time.
    /// </summary>
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PropertyExpression
    {
        [XmlAttribute(AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
