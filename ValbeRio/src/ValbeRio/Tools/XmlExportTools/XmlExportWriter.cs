/*
 * Saves export XML documents as .xml files under a root directory, adding the trial tag and
 * creating subfolders as needed. It implements the same writer interface as the HTML writer, so
 * exporters can emit raw XML instead of rendered pages; the transformation type does not change
 * the file name or the content.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using ValbeRio.Tools.Export.XmlExportTools.Tools;

namespace ValbeRio.Tools.XmlExportTools
{
    /// <summary>
    /// Saves xml documents as files
    /// </summary>
    public class XmlExportWriter : IXmlExportWriter
    {
        private const string FILE_EXTENSTION = ".xml";

        private string directory;

        public List<IXmlExportWriter> AdditionalWriters { get; set; }

        /// <summary>
        /// Creates writer.
        /// </summary>
        /// <param name="directory">Directory with removed last slash</param>
        public XmlExportWriter(string directory)
        {
            this.directory = directory;
        }

        public void Write(XDocument document, string path, TransformationTypes transformationType)
        {
            string filePath = string.Empty;
            if (transformationType != TransformationTypes.Index)
                filePath = Path.Combine(directory, $"{path}{FILE_EXTENSTION}");
            else
                filePath = Path.Combine(directory, $"{path}{FILE_EXTENSTION}");
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            // The tag is added to the document before it is saved, so the saved file includes it.
            LicenseSupport.AddLicenseTrialTag(document);
            // FileMode.Create replaces any existing file of the same name.
            using (var fStream = new FileStream(filePath, System.IO.FileMode.Create))
            {
                document.Save(fStream);
            }
        }

        /// <summary>
        /// Each document is saved in full by Write, so nothing is pending and success is reported.
        /// </summary>
        public bool Flush()
        {
            return true;
        }
    }
}
