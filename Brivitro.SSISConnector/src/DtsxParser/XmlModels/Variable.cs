/*
 * Maps one DTS:Variable element to plain strings for XmlSerializer. Every attribute and the value
 * child are read as qualified names in the Dts namespace, and nothing is converted or checked
 * here, so callers interpret the text.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    /// <summary>
    /// A DTS:Variable element. Its value is the text of the DTS:VariableValue child; a variable
    /// with DTS:EvaluateAsExpression="True" takes its value from DTS:Expression instead.
    /// </summary>
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class Variable
    {
        [XmlAttribute(AttributeName = "DTSID", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "Namespace", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string Namespace { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ObjectName { get; set; }

        [XmlAttribute(AttributeName = "Expression", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string Expression { get; set; }

        /// <summary>
        /// Kept as the raw attribute text, so a caller must compare it as a string such as "True";
        /// an absent attribute leaves null.
        /// </summary>
        [XmlAttribute(AttributeName = "EvaluateAsExpression", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string EvaluateAsExpression { get; set; }

        /// <summary>
        /// The child element's text as written, even when the variable is evaluated as an
        /// expression.
        /// </summary>
        [XmlElement(ElementName = "VariableValue", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string VariableValue { get; set; }
    }
}
