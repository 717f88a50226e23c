/*
 * XML model of one executable element in the package tree, holding its identifiers, type, task
 * data, properties and nested executables. Package and TaskFactory walk Executables recursively
 * and read ObjectData, while GetExecutableType decides whether the node is treated as a container
 * or as a task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class NonPackageExecutable
    {
        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "CreationName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string CreationName { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "Description", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ObjectName { get; set; }

        [XmlAttribute(AttributeName = "ExecutableType", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ExecutableType { get; set; }
        
        /// <summary>
        /// Executables and Executable share the one field excutables, so children listed inside an
        /// Executables wrapper and children appearing as bare Executable elements end up in the
        /// same list that the tree walks read.
        /// </summary>
        [XmlArray(ElementName = "Executables")]
        [XmlArrayItem(ElementName = "Executable", IsNullable = false)]
        public List<NonPackageExecutable> Executables
        {
            get { return excutables; }
            set { excutables = value; }
        }

        [XmlElement(ElementName="Executable")]
        public List<NonPackageExecutable> Executable
        {
            get { return excutables; }
            set { excutables = value; }
        }

        [XmlElement(ElementName = "ObjectData", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public ExecutableObjectData ObjectData { get; set; }

        /// <summary>
        /// Property entries carry values such as ObjectName, Description and ExecutableType when
        /// those are not given as attributes, and TaskFactory and GetExecutableType fall back to
        /// them.
        /// </summary>
        [XmlElement(ElementName = "Property")]
        public List<Property> Properties { get; set; }

        [XmlElement(ElementName = "PropertyExpression")]
        public List<PropertyExpression> PropertyExpression { get; set; }

        [XmlArray(ElementName = "Variables")]
        [XmlArrayItem(ElementName = "Variable")]
        public List<Variable> Variables { get; set; }

        private List<NonPackageExecutable> excutables;

        /// <summary>
        /// Reads the ExecutableType attribute first and falls back to the first Property named
        /// ExecutableType, returning null when neither exists; Package then treats a null type as a
        /// task rather than a container.
        /// </summary>
        public Brivitro.SSISConnector.DtsxParser.Shared.ExecutableType.ExecutableTypeEnum? GetExecutableType()
        {
            if (this.ExecutableType != null)
            {
                return Shared.ExecutableType.ConvertExecutableTypeStringToEnum(this.ExecutableType);
            }
            else if (this.Properties.Where(p => p.Name.Equals("ExecutableType")).FirstOrDefault() != null)
            {
                return Shared.ExecutableType.ConvertExecutableTypeStringToEnum(this.Properties.Where(p => p.Name.Equals("ExecutableType")).Select(p => p.Value).FirstOrDefault());
            }

            return null;
        }

    }
}
