/*
 * Defines the kinds of XML export transformation, and a writer contract that writes an XML
 * document to a path under one of those kinds and then flushes.
 */
namespace ValbeRio.Tools.XmlExportTools
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    public enum TransformationTypes
    {
        /// <summary>
        /// NotSet is first, so it has value zero and is the enum's default.
        /// </summary>
        NotSet,
        Index,
        Documentation,
        Function,
        Functions,
        Module,
        Modules,
        Procedure,
        Procedures,
        Table,
        Tables,
        View,
        Views
    }

    public interface IXmlExportWriter
    {
        void Write(XDocument document, string path, TransformationTypes transformationType);
        bool Flush();
        /// <summary>
        /// Settable list of further writers held alongside this one.
        /// </summary>
        List<IXmlExportWriter> AdditionalWriters { get; set; }
    }
}
