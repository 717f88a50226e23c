using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.Shared
{
    /// <summary>
    /// Where an Execute SQL task takes its statement from (SQLTask:SqlStatementSourceType). A .dtsx
    /// leaves the attribute out for direct input, so Direct is the default.
    /// </summary>
    public enum SourceTypeEnum
    {
        [XmlEnum("DirectInput")]
        Direct,
        [XmlEnum("FileConnection")]
        FileConnection,
        [XmlEnum("Variable")]
        Variable
    }
}
