using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    /// <summary>
    /// A component of a data flow, for example componentClassID="Microsoft.OLEDBSource" with its
    /// properties (OpenRowset, SqlCommand ...) and the connection managers it uses.
    /// </summary>
    [XmlType(Namespace = "")]
    public class PipelineComponent
    {
        [XmlAttribute(AttributeName = "refId")]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "componentClassID")]
        public string ComponentClassId { get; set; }

        [XmlArray(ElementName = "properties", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "property", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponentProperty> Properties { get; set; } = new List<PipelineComponentProperty>();

        [XmlArray(ElementName = "connections", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "connection", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponentConnection> ComponentConnections { get; set; } = new List<PipelineComponentConnection>();
    }

    /// <summary>
    /// A property element of a component: &lt;property name="OpenRowset"&gt;[dbo].[T]&lt;/property&gt;.
    /// </summary>
    [XmlType(Namespace = "")]
    public class PipelineComponentProperty
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// A connection element of a component. connectionManagerRefId holds the DTS:refId of a
    /// package connection manager, for example "Package.ConnectionManagers[srv.db]".
    /// </summary>
    [XmlType(Namespace = "")]
    public class PipelineComponentConnection
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "connectionManagerRefId")]
        public string ConnectionManagerRefID { get; set; }
    }
}
