using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    /// <summary>
    /// A DTS:Property element: the name is the DTS:Name attribute and the value is the element text,
    /// for example &lt;DTS:Property DTS:Name="ObjectName"&gt;Package&lt;/DTS:Property&gt;.
    /// </summary>
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class Property
    {
        [XmlAttribute(AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
