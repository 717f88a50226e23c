using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    /// <summary>
    /// Root of a .dtsx file: the DTS:Executable element of the package with its properties,
    /// connection managers, variables and child executables.
    /// </summary>
    [XmlRoot(ElementName = "Executable", Namespace = "www.microsoft.com/SqlServer/Dts")]
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PackageExecutable
    {
        private const string PROPERTY_CONNECTION_STRING = "ConnectionString";

        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ObjectName { get; set; }

        [XmlAttribute(AttributeName = "ExecutableType", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ExecutableType { get; set; }

        [XmlElement(ElementName = "Property")]
        public List<Property> Property { get; set; }

        [XmlArray(ElementName = "ConnectionManagers")]
        [XmlArrayItem(ElementName = "ConnectionManager", IsNullable = false)]
        public List<ConnectionManager> ConnectionManagers { get; set; } = new List<ConnectionManager>();

        [XmlArray(ElementName = "Variables")]
        [XmlArrayItem(ElementName = "Variable")]
        public List<Variable> Variables { get; set; } = new List<Variable>();

        /// <summary>
        /// As in NonPackageExecutable, wrapped (DTS:Executables) and bare DTS:Executable children
        /// land in one list.
        /// </summary>
        [XmlArray(ElementName = "Executables")]
        [XmlArrayItem(ElementName = "Executable", IsNullable = false)]
        public List<NonPackageExecutable> Executables
        {
            get { return executables; }
            set { executables = value; }
        }

        [XmlElement(ElementName = "Executable")]
        public List<NonPackageExecutable> Executable
        {
            get { return executables; }
            set { executables = value; }
        }

        private List<NonPackageExecutable> executables = new List<NonPackageExecutable>();

        /// <summary>
        /// Connection of the connection manager whose DTS:refId is refId (pipeline components
        /// point at it so), or null.
        /// </summary>
        public Connection GetConnectionWithRefId(string refId)
        {
            return CreateConnection(this.ConnectionManagers?.FirstOrDefault(c => c.RefId != null && c.RefId.Equals(refId)));
        }

        /// <summary>
        /// Connection of the connection manager whose DTS:DTSID is dtsId (case-insensitive, as GUIDs
        /// are), or null.
        /// </summary>
        public Connection GetConnectionWithDtsID(string dtsId)
        {
            return CreateConnection(this.ConnectionManagers?.FirstOrDefault(c => c.DTSID != null && c.DTSID.Equals(dtsId, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// A new Connection on each call, since callers set Table and ConnectionType on it. A
        /// ConnectionString property expression that names a package variable wins over the stored
        /// connection string. Null when there is no connection string or its format is not one of
        /// a database (a flat file path, for example).
        /// </summary>
        private Connection CreateConnection(ConnectionManager connectionManager)
        {
            if (connectionManager == null)
            {
                return null;
            }

            string expression = connectionManager.PropertyExpression?
                .Where(p => PROPERTY_CONNECTION_STRING.Equals(p.Name)).Select(p => p.Value).FirstOrDefault();
            string connectionString = GetVariableValue(expression)
                ?? (connectionManager.ObjectDataType?.Item as ConnectionManagerObjectDataConnectionManagerType)?.ConnectionString;
            if (string.IsNullOrEmpty(connectionString))
            {
                return null;
            }

            Connection connection = new Connection();
            try
            {
                connection.SetFromConnectionString(connectionString);
            }
            catch (Exception ex) when (ex is NotSupportedException || ex is ArgumentException)
            {
                return null;
            }

            return connection;
        }

        /// <summary>
        /// Value of the package variable that an expression such as @[User::Name] or @[Name] names.
        /// Null for any other expression or an unknown variable.
        /// </summary>
        public string GetVariableValue(string expression)
        {
            Match match = Regex.Match(expression ?? string.Empty, @"^\s*@\[(?:(?<ns>[^:\]]+)::)?(?<name>[^\]]+)\]\s*$");
            if (!match.Success)
            {
                return null;
            }

            string variableNamespace = match.Groups["ns"].Success ? match.Groups["ns"].Value : null;
            return this.Variables?.FirstOrDefault(v => v.ObjectName == match.Groups["name"].Value
                    && (variableNamespace == null || variableNamespace == v.Namespace))?.VariableValue;
        }
    }
}
