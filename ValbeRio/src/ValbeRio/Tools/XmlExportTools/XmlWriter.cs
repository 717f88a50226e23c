/*
 * Saves each XDocument as an .xml file under the root directory given at construction, after
 * LicenseSupport adds a trial tag.
 */
using ValbeRio.Tools.Export.XmlExportTools.Tools;
using System;
using System.IO;
using System.Xml.Linq;

namespace ValbeRio.Tools.XmlExportTools
{
    public class XmlWriter : IXmlWriter
    {
        private const string FILE_EXTENSTION = ".xml";

        private string directory;

        public XmlWriter(string directory)
        {
            this.directory = directory;
        }

        public void Write(XDocument document, string path, TransformationTypes transformationType)
        {
            string fullPath = string.Empty;

            // Index documents go straight into the root; other types go under "content", so path
            // "a/b" becomes root/content/a/b.xml.
            if (transformationType != TransformationTypes.Index)
                fullPath = Path.Combine(directory, "content", path + FILE_EXTENSTION);
            else
                fullPath = Path.Combine(directory, path + FILE_EXTENSTION);

            // Creates missing parent folders so opening the stream cannot fail on a new subpath.
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            LicenseSupport.AddLicenseTrialTag(document);
            // FileMode.Create overwrites any existing file of that name.
            using (FileStream stream = new FileStream(fullPath, FileMode.Create))
            {
                document.Save(stream);
            }
        }
        /// <summary>
        /// Write saves synchronously, so Flush just reports success.
        /// </summary>
        public bool Flush()
        {
            return true;
        }

        public System.Collections.Generic.List<IXmlWriter> AdditionalWriters { get; set; }
    }
}
