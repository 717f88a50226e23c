/*
 * XML model of a connection manager, with its identifiers and name as attributes and its
 * connection string nested two levels down: ObjectData, then ConnectionManager, then the
 * ConnectionString attribute. Property and PropertyExpression entries are kept as lists.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ConnectionManagerObjectDataConnectionManagerType
    {
        [XmlAttribute(AttributeName = "ConnectionString", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ConnectionString { get; set; }

    }

    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ConnectionManagerObjectDataType
    {
        /// <summary>
        /// Only one element mapping is declared, so after deserialization Item is either a
        /// ConnectionManagerObjectDataConnectionManagerType or null, and readers must cast it.
        /// </summary>
        [XmlElement(Type = typeof(ConnectionManagerObjectDataConnectionManagerType), ElementName = "ConnectionManager", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public object Item { get; set; }
    }

    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ConnectionManager
    {
        /// <summary>
        /// RefId and DTSID are two distinct identifiers; TaskFactory's lookups go by ref ID for
        /// pipeline components and by DTS ID for bulk insert tasks.
        /// </summary>
        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "CreationName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string CreationName { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ObjectName { get; set; }

        [XmlElement(ElementName = "ObjectData", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public ConnectionManagerObjectDataType ObjectDataType { get; set; }
        
        [XmlElement(ElementName = "Property")]
        public List<Property> Property { get; set; }

        [XmlElement(ElementName = "PropertyExpression")]
        public List<PropertyExpression> PropertyExpression { get; set; }
        
    }
}
