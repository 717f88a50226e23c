/*
 * Contract for writing an XDocument to a relative path, plus a flush step and a settable list of
 * further writers.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ValbeRio.Tools.XmlExportTools
{
    public interface IXmlWriter
    {
        void Write(XDocument document, string path, TransformationTypes transformationType);
        bool Flush();
        List<IXmlWriter> AdditionalWriters { get; set; }
    }
}
